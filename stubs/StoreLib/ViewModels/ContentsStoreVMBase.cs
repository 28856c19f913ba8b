// Stand-in for StoreLib's store view model base: data-load and navigation hooks, selection, and the paging contract.
using System.Collections;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.Arguments;

namespace Evvinor.Plugin.StoreLib.ViewModels
{
    public abstract class ContentsStoreVMBase : ViewModelBase
    {
        private IList _selectedItems;
        private ICommand _navigateCommand;
        private ICommand _navigateBackCommand;
        private ICommand _navigateForwardCommand;

        /// <summary>
        /// Starts the view model's first loads (RequestInitializingData) before the derived
        /// constructors run.
        /// </summary>
        protected ContentsStoreVMBase()
        {
            RequestInitializingData();
        }

        public IList SelectedItems
        {
            get { return _selectedItems; }
            set
            {
                _selectedItems = value;
                OnPropertyChanged("SelectedItems");
            }
        }

        /// <summary>
        /// Navigates to the view type given as the command parameter.
        /// </summary>
        public ICommand NavigateCommand
        {
            get
            {
                if (_navigateCommand == null)
                    _navigateCommand = new RelayCommand(param => OnNavigate(param));
                return _navigateCommand;
            }
        }

        public ICommand NavigateBackCommand
        {
            get
            {
                if (_navigateBackCommand == null)
                    _navigateBackCommand = new RelayCommand(param => OnNavigateBack(param));
                return _navigateBackCommand;
            }
        }

        public ICommand NavigateForwardCommand
        {
            get
            {
                if (_navigateForwardCommand == null)
                    _navigateForwardCommand = new RelayCommand(param => OnNavigateForward(param));
                return _navigateForwardCommand;
            }
        }

        /// <summary>
        /// Receives the answer to each data request the view model made.
        /// </summary>
        public virtual void OnModelLoaded(ModelLoadedEventArgs args)
        {
        }

        public virtual void Refresh()
        {
        }

        protected virtual void RequestInitializingData()
        {
        }

        protected virtual void OnNavigate(object param)
        {
        }

        protected virtual void OnNavigateBack(object param)
        {
        }

        protected virtual void OnNavigateForward(object param)
        {
        }
    }

    public interface IListPagingVM
    {
        string CurrentPageNumber { get; }

        ICommand ListPagingChangedCommand { get; }

        void OnListPagingChanged(object param);
    }
}
