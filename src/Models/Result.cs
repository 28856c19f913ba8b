/*
 * Pairs a result code with a message, both strings, as one model with no logic.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class Result : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public string ResultCode { get; set; }

        public string Message { get; set; }
    }
}
