using Evvinor.Plugin.StoreLib.Navigation;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Linemap(breadcrumb)에서 이동하지 않는 텍스트 항목.
    /// </summary>
    public class LinemapTextItemVM : LinemapItemVMBase, ILinemapItem
    {
        public LinemapTextItemVM(string lineName)
            : base(null, lineName)
        {
        }
    }
}
