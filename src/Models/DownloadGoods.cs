/*
 * Pairs a download list, held as any IContentsStoreModel, with a MyComputerDirectDragDownload
 * string; it has no behaviour of its own.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class DownloadGoods : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public IContentsStoreModel DownloadList
        {
            get;
            set;
        }

        public string MyComputerDirectDragDownload
        {
            get;
            set;
        }
    }
}
