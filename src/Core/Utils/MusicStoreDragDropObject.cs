/*
 * The payload of a drag that starts in a store list: the dragged items, stored in the drag's
 * DataObject under DataObjectKey.
 */
using System.Collections;

namespace Evvinor.Plugin.MusicStore.Core.Utils
{
    public class MusicStoreDragDropObject
    {
        public const string DataObjectKey = "Evvinor.Plugin.MusicStore.MusicStoreDragDropObject";

        public MusicStoreDragDropObject(IList items)
        {
            Items = items;
        }

        public IList Items { get; private set; }
    }
}
