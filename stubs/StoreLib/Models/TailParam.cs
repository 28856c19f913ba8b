// Stand-in for StoreLib's sort option (TailParam) and its list (TailParamList) from the store setting.
using System.Collections.Generic;
using System.Linq;
using Evvinor.Plugin.StoreLib.Interfaces;

namespace Evvinor.Plugin.StoreLib.Models
{
    public class TailParam : IContentsStoreModel, ITailModel
    {
        public string Name { get; set; }

        public string Param { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// The query fragment "&amp;Param=Value".
        /// </summary>
        public string SerializeTailModel()
        {
            return string.Format("&{0}={1}", Param, Value);
        }
    }

    public class TailParamList : IContentsStoreModel
    {
        public IEnumerable<TailParam> TailParams { get; set; }

        public bool HasTailParam
        {
            get { return TailParams != null && TailParams.Any(); }
        }
    }
}
