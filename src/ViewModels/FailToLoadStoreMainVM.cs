/*
 * A navigation view model for the store's load-failure screen: it passes its navigation parameter
 * straight to its base, exposes a reload command for binding and reports IsOnce as true to that
 * base.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Navigation;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class FailToLoadStoreMainVM : MusicStoreNavigationVMBase
    {
        #region Fields
        private ICommand _reloadStoreCommand;
        #endregion
        #region Constructor
        public FailToLoadStoreMainVM(Evvinor.Plugin.StoreLib.Navigation.INavigationParam param) : base(param)
        {
        }
        #endregion
        #region Properties
        public ICommand ReloadStoreCommand
        {
            get
            {
                // The command is created on first read and cached, so every binding gets the same
                // instance.
                return _reloadStoreCommand ?? (_reloadStoreCommand = new RelayCommand(param => OnReloadStore(param)));
            }
        }

        public override bool IsOnce
        {
            get
            {
                return true;
            }
        }
        #endregion
        #region Methods
        private void OnReloadStore(object param)
        {
        } 
        #endregion
    }
}
