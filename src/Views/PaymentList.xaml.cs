/*
 * Builds a payment list control from XAML whose single-use Unloaded handler unsubscribes itself
 * and sets DataContext to null, freeing the bound source.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class PaymentList : UserControl
    {
        public PaymentList()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(PaymentList_Unloaded);
        }

        private void PaymentList_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(PaymentList_Unloaded);
            this.DataContext = null;
        }
    }
}
