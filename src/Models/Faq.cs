/*
 * FAQ entry whose fields are all strings, plus an IsFaqVisible value that starts as Collapsed and
 * raises PropertyChanged, so a bound view can show or hide the entry.
 */
using System.ComponentModel;
using System.Windows;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class Faq : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel, INotifyPropertyChanged
    {
        private Visibility _isFaqVisible = Visibility.Collapsed;

        public string FaqSeq { get; set; }

        public string FaqType { get; set; }

        public string FaqTitle { get; set; }

        public string FaqContent { get; set; }

        public string FaqViewCount { get; set; }

        public string FaqRegDate { get; set; }

        public Visibility IsFaqVisible 
        {
            get
            {
                return _isFaqVisible;
            }
            // Notifies on every assignment, even when the value does not change.
            set
            {
                _isFaqVisible = value;
                OnPropertyChanged("IsFaqVisible");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected virtual so a subclass can intercept notifications; the null check skips
        /// raising the event when no handler is attached.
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
