/*
 * Navigation view model that adds nothing to its base except overriding IsPrivate to report true;
 * the constructor only forwards the navigation parameter.
 */
using Evvinor.Plugin.StoreLib.Navigation;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class PhoneListVM : MusicStoreNavigationVMBase
    {
        #region constructor

        public PhoneListVM(INavigationParam param) : base(param)
        {
        }

        #endregion

        #region property

        public override bool IsPrivate
        {
            get { return true; }
        }

        #endregion
    }
}
