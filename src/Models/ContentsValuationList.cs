/*
 * Container model that carries a sequence of ValuationInfo entries and has no logic of its own.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    public class ContentsValuationList : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public System.Collections.Generic.IEnumerable<ValuationInfo> ValuationInfos { get; set; }
    }
}
