/*
 * Holds the IsFailToLoadStore flag, which starts false and raises PropertyChanged on every
 * assignment, even when the value does not change. CommonResource.StaticStoreInfo supplies one
 * shared instance.
 */
using System.ComponentModel;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class StaticStoreInfo : INotifyPropertyChanged
    {
        private bool _isFailToLoadStore = false;

        public bool IsFailToLoadStore
        {
            get
            {
                return _isFailToLoadStore;
            }
            set
            {
                _isFailToLoadStore = value;
                OnPropertyChanged("IsFailToLoadStore");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skipped when no handler is attached; it is protected virtual so a subclass can intercept
        /// each change.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, e);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
