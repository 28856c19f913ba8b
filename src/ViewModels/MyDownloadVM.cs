/*
 * Download view model that passes its navigation parameter to MusicStorePlayVMBase and adds
 * nothing else.
 */
using Evvinor.Plugin.StoreLib.Navigation;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class MyDownloadVM : MusicStorePlayVMBase
    {
        #region Constructor

        public MyDownloadVM(INavigationParam param)
            : base(param)
        {
        }
        #endregion
    }
}
