/*
 * Purchasable item record with every field held as a string; PackageBase.SeasonGoods picks the
 * items whose PayType is exactly "season".
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    public class Goods : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public string ServiceType { get; set; }

        public string PayType { get; set; }

        public string SeqNo { get; set; }

        public string CollId { get; set; }

        public string DayPeriod { get; set; }
      
        public string ProdId { get; set; }

        public string GoodsName { get; set; }

        public string GoodsPrice { get; set; }

        public string PayImgUrl { get; set; }
    }
}
