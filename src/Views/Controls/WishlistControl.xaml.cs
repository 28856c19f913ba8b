/*
 * Wishlist panel whose code adds one bindable integer, TotalPrice, for the XAML to show; the
 * constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Evvinor.Plugin.MusicStore.ViewModels;


namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for WishlistControl.xaml
    /// </summary>
    public partial class WishlistControl : UserControl
    {
        #region CONSTRUCTOR
        /// <summary>
        /// Registered without metadata, so TotalPrice defaults to 0 and has no change callback;
        /// this code never computes it and holds whatever a binding or caller sets.
        /// </summary>
        public static readonly
            DependencyProperty TotalPriceProperty = DependencyProperty.Register("TotalPrice", typeof(int), typeof(WishlistControl));

        public WishlistControl()
        {
            InitializeComponent();
        }

        public int TotalPrice
        {
            get { return (int)GetValue(TotalPriceProperty); }
            set { SetValue(TotalPriceProperty, value); }
        }
        #endregion
    }
}
