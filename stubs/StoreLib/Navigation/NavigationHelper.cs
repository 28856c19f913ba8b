// Stand-in for StoreLib's navigation history: back/forward stacks of screens with Navigated and status events.
using System;
using System.Collections.Generic;

namespace Evvinor.Plugin.StoreLib.Navigation
{
    public enum NavigationType
    {
        MenuSelection,
        Back,
        Forward
    }

    public class NavigationInfo
    {
        public NavigationInfo(INavigatableVM navigatableVM)
        {
            NavigatableVM = navigatableVM;
        }

        public INavigatableVM NavigatableVM { get; private set; }
    }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(INavigatableVM navigatableVM, NavigationType naviType)
        {
            NavigatableVM = navigatableVM;
            NaviType = naviType;
        }

        /// <summary>
        /// The screen now shown.
        /// </summary>
        public INavigatableVM NavigatableVM { get; private set; }

        public NavigationType NaviType { get; private set; }
    }

    public class NavigateChangedEventArgs : EventArgs
    {
        public NavigateChangedEventArgs(bool enabledBack, bool enabledForward)
        {
            EnabledBack = enabledBack;
            EnabledForward = enabledForward;
        }

        public bool EnabledBack { get; private set; }

        public bool EnabledForward { get; private set; }
    }

    public class NavigationHelper
    {
        private readonly Stack<NavigationInfo> _backStack = new Stack<NavigationInfo>();
        private readonly Stack<NavigationInfo> _forwardStack = new Stack<NavigationInfo>();
        private NavigationInfo _current;

        public event Action<NavigationEventArgs> Navigated;

        public event Action<NavigateChangedEventArgs> NavigateStatusChanged;

        /// <summary>
        /// Shows info's screen: the current one goes on the back stack (unless it is shown once)
        /// and the forward history is dropped.
        /// </summary>
        public void Navigate(NavigationInfo info)
        {
            Leave(_backStack);
            DropAll(_forwardStack);
            _current = info;
            OnNavigated(NavigationType.MenuSelection);
        }

        public void Back()
        {
            if (_backStack.Count == 0)
                return;

            Leave(_forwardStack);
            _current = _backStack.Pop();
            _current.NavigatableVM.Resume();
            OnNavigated(NavigationType.Back);
        }

        public void Forward()
        {
            if (_forwardStack.Count == 0)
                return;

            Leave(_backStack);
            _current = _forwardStack.Pop();
            _current.NavigatableVM.Resume();
            OnNavigated(NavigationType.Forward);
        }

        /// <summary>
        /// Drops the back and forward history; the current screen stays.
        /// </summary>
        public void Clear()
        {
            DropAll(_backStack);
            DropAll(_forwardStack);
            OnNavigateStatusChanged();
        }

        private void Leave(Stack<NavigationInfo> keepIn)
        {
            if (_current == null)
                return;

            if (_current.NavigatableVM.IsOnce)
            {
                _current.NavigatableVM.Close();
            }
            else
            {
                _current.NavigatableVM.Pause();
                keepIn.Push(_current);
            }
        }

        private static void DropAll(Stack<NavigationInfo> stack)
        {
            while (stack.Count > 0)
                stack.Pop().NavigatableVM.Close();
        }

        private void OnNavigated(NavigationType naviType)
        {
            Action<NavigationEventArgs> navigated = Navigated;
            if (navigated != null)
                navigated(new NavigationEventArgs(_current.NavigatableVM, naviType));

            OnNavigateStatusChanged();
        }

        private void OnNavigateStatusChanged()
        {
            Action<NavigateChangedEventArgs> changed = NavigateStatusChanged;
            if (changed != null)
                changed(new NavigateChangedEventArgs(_backStack.Count > 0, _forwardStack.Count > 0));
        }
    }
}
