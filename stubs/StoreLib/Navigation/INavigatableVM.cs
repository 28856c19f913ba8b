// Stand-in for StoreLib's navigation contracts: a screen view model (INavigatableVM), a breadcrumb item (ILinemapItem), the provider that builds screens.
using System;
using System.Collections.ObjectModel;

namespace Evvinor.Plugin.StoreLib.Navigation
{
    public interface INavigatableVM
    {
        Enum ViewType { get; }

        string ViewName { get; }

        ObservableCollection<ILinemapItem> Linemap { get; set; }

        string ContentsType { get; }

        /// <summary>
        /// A screen shown once: it is not kept in the back/forward history.
        /// </summary>
        bool IsOnce { get; }

        void RefreshView();

        /// <summary>
        /// Called when the history leaves the screen but keeps it.
        /// </summary>
        void Pause();

        /// <summary>
        /// Called when back/forward returns to the screen.
        /// </summary>
        void Resume();

        /// <summary>
        /// Called when the history drops the screen.
        /// </summary>
        void Close();
    }

    public interface ILinemapItem
    {
    }

    public interface INavigationProvider
    {
        INavigatableVM CreateVM(INavigationParam navigationParam);
    }
}
