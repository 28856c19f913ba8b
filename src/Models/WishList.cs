/*
 * Holds the wish-list items with a total count kept as a string.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using System.Collections.Generic;

    using Evvinor.Plugin.StoreLib.Models;

    public class WishList : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public IEnumerable<WishItem> WishItems { get; set; }

        public string TotalCount { get; set; }
    }
}
