// Stand-in for StoreLib's error model: what a failed store request yields instead of its model.
using System.Net;

namespace Evvinor.Plugin.StoreLib.Models
{
    public class Error : IContentsStoreModel
    {
        public string ErrorCode { get; set; }

        public string ErrorMsg { get; set; }

        /// <summary>
        /// HTTP status of the response, where there was one.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }
    }
}
