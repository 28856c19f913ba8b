/*
 * Sort option whose Param and Value are turned into a query fragment.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Interfaces;
    using Evvinor.Plugin.StoreLib.Models;

    public class SortInfo : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel, ITailModel
    {
        public string Name { get; set; }

        public string Param { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Returns "&amp;Param=Value"; for example, Param "order" and Value "new" give
        /// "&amp;order=new", and a null part is written as empty.
        /// </summary>
        public string SerializeTailModel()
        {
            return string.Format("&{0}={1}", Param, Value);
        }
    }
}
