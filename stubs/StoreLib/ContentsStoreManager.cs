// Stand-in for StoreLib's store manager base: holds the providers, the shown screen and the navigation history.
using System;
using Evvinor.Plugin.StoreLib.Navigation;

namespace Evvinor.Plugin.StoreLib
{
    public abstract class ContentsStoreManager : IDisposable
    {
        protected ContentsStoreManager(ContentsProviderInfo cpInfo)
        {
            CPInfo = cpInfo;
        }

        public ContentsProviderInfo CPInfo { get; private set; }

        /// <summary>
        /// The screen shown; back and forward set it to the screen they return to.
        /// </summary>
        public INavigatableVM DisplayingVM { get; set; }

        public NavigationHelper NavigationHelper { get; private set; }

        /// <summary>
        /// Creates the navigation history.
        /// </summary>
        public virtual void InitializeHelpers()
        {
            NavigationHelper = new NavigationHelper();
            NavigationHelper.Navigated += NavigationHelper_Navigated;
        }

        private void NavigationHelper_Navigated(NavigationEventArgs args)
        {
            DisplayingVM = args.NavigatableVM;
        }

        public void Dispose()
        {
            if (NavigationHelper != null)
            {
                NavigationHelper.Navigated -= NavigationHelper_Navigated;
                NavigationHelper.Clear();
            }
            DisplayingVM = null;
        }
    }
}
