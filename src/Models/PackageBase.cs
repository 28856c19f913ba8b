/*
 * Base class for the package kinds: it holds their Goods and derives SeasonGoods from them.
 */
using System.Collections.Generic;

namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.MusicStore.Models.Interfaces;
    using Evvinor.Plugin.StoreLib.Models;

    public abstract class PackageBase : IContentsStoreModel, IPackage
    {
        public IEnumerable<Goods> Goods { get; set; }

        /// <summary>
        /// Rebuilt on every read. It returns null when Goods is null, otherwise a new list of the
        /// same Goods objects whose PayType equals "season" in a case-sensitive comparison. For
        /// example, PayTypes "season", "month" and "Season" yield one item.
        /// </summary>
        public IEnumerable<Goods> SeasonGoods
        {
            get 
            {
                if (this.Goods == null)
                {
                    return null;
                }

                List<Goods> seasonList = new List<Goods>();
                foreach (Goods item in Goods)
                {
                    if (item.PayType == "season")
                    {
                        seasonList.Add(item);
                    }
                }

                return seasonList;
            }
        }
    }
}
