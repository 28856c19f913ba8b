/*
 * Account view model that only passes its navigation parameter to MusicStoreNavigationVMBase and
 * adds nothing else.
 */
using Evvinor.Plugin.StoreLib.Navigation;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// 나의 계정의 기능을 처리합니다.
    /// </summary>
    public class MyAccountVM : MusicStoreNavigationVMBase
    {
        #region Constructors

        public MyAccountVM(INavigationParam param)
            :base(param)
        {
        }
        #endregion
    }
}
