/*
 * Holds one selectable coverflow mode: its display title, the kind of data request that fills it,
 * and whether its items have loaded, which starts false until callers update it.
 */
using System.Windows;

using Evvinor.Plugin.MusicStore.Core;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class CoverflowModeItem
    {
        public CoverflowModeItem(string title, DataRequestTypes type)
        {
            ModeTitle = title;
            RequestType = type;
            IsItemsLoaded = false;
        }

        public string ModeTitle
        {
            get;
            set;
        }

        public DataRequestTypes RequestType
        {
            get;
            set;
        }

        public bool IsItemsLoaded
        {
            get;
            set;
        }
    }
}
