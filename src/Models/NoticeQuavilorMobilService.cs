/*
 * The mobile service notice read at store start: its state ("none" hides it) and the end date,
 * kept as text, until which it is shown. No logic.
 */
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class NoticeQuavilorMobilService : IContentsStoreModel
    {
        public string State { get; set; }

        public string NoticeEndDateString { get; set; }
    }
}
