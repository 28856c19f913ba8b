/*
 * Carries a selection of items (songs, albums, music videos) as one model, for wish-list requests
 * and download lists. The items are copied into a new list when the model is made, so later
 * changes to the source selection do not change it.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using System.Collections;
    using System.Collections.Generic;

    using Evvinor.Plugin.StoreLib.Models;

    public class SelectedItemsIListModel : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public SelectedItemsIListModel(IList items)
        {
            Items = new List<object>();
            if (items != null)
            {
                foreach (object item in items)
                {
                    Items.Add(item);
                }
            }
        }

        public List<object> Items { get; private set; }
    }
}
