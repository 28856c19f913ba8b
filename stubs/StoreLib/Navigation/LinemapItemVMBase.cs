// Stand-in for StoreLib's breadcrumb item base: a named step with the view (and request/model) to go back to.
using System;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.StoreLib.Navigation
{
    public abstract class LinemapItemVMBase : ViewModelBase
    {
        private ICommand _selectLinemapCommand;

        protected LinemapItemVMBase(Enum viewType, string lineName)
            : this(viewType, lineName, null, null)
        {
        }

        protected LinemapItemVMBase(Enum viewType, string lineName, Enum dataRequestType, IContentsStoreModel model)
        {
            ViewType = viewType;
            LineName = lineName;
            DataRequestType = dataRequestType;
            Model = model;
        }

        public Enum ViewType { get; private set; }

        public string LineName { get; private set; }

        public Enum DataRequestType { get; private set; }

        public IContentsStoreModel Model { get; private set; }

        /// <summary>
        /// Runs OnSelectLinemapCommand with the item's ViewType.
        /// </summary>
        public ICommand SelectLinemapCommand
        {
            get
            {
                if (_selectLinemapCommand == null)
                    _selectLinemapCommand = new RelayCommand(param => OnSelectLinemapCommand(ViewType));
                return _selectLinemapCommand;
            }
        }

        protected virtual void OnSelectLinemapCommand(object param)
        {
        }
    }
}
