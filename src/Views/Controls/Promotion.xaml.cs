/*
 * Feeds the promotion strip from data: assigning ItemsSource copies each Album it contains into
 * the Albums collection and reapplies the control template, and each change of SelectedItem is
 * mirrored into the plain SelectionItem property. ItemContainerStyle, Title and ItemTemplate are
 * dependency properties for the XAML markup to bind against, and no code here reacts to them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Helpers;
using System.Diagnostics.Contracts;
using System.Threading;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
	/// <summary>
	/// Interaction logic for Promotion.xaml
	/// </summary>
	public partial class Promotion : UserControl
	{
		#region public
		/// <summary>
		/// Bindable selection; writes go through the dependency property system, which runs
		/// OnSelectedItemChanged after every change of value.
		/// </summary>
		public object SelectedItem
		{
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}
		#endregion
		// Using a DependencyProperty as the backing store for SelectedItem.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty SelectedItemProperty =
			DependencyProperty.Register("SelectedItem", typeof(object), typeof(Promotion), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnSelectedItemChanged)));

		/// <summary>
		/// Copies the new value into SelectionItem for code that reads the plain property; the copy
		/// is one-way, so setting SelectionItem never changes SelectedItem.
		/// </summary>
		private static void OnSelectedItemChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			if (obj is Promotion)
			{
				((Promotion)obj).SelectionItem = args.NewValue;
			}
		}

		public Promotion()
		{
			InitializeComponent();
		}

		#region PROPERTY

		// using a DependencyProperty as the backing store for ItemContainerStyle.
		public static readonly
			DependencyProperty ItemContainerStyleProperty = DependencyProperty.Register("ItemContainerStyle", typeof(Style), typeof(Promotion), null);

		/// <summary>
		/// Registered with no metadata, like Title, so both default to null and raise no change
		/// callback.
		/// </summary>
		public Style ItemContainerStyle
		{
			get { return (Style)GetValue(ItemContainerStyleProperty); }
			set { SetValue(ItemContainerStyleProperty, value); }
		}

		// using a DependencyProperty as the backing store for Title
		public static readonly
			DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(Promotion), null);

		public string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		// using a Dependency Property as the backing store for items source
		public static readonly DependencyProperty ItemsSourceProperty
			= DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(Promotion), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnItemsSourceChanged)));

		public DataTemplate ItemTemplate
		{
			get { return (DataTemplate)GetValue(ItemTemplateProperty); }
			set { SetValue(ItemTemplateProperty, value); }
		}

		// using a DependencyProperty as the backing store for ItemTemplateProperty
		public static readonly
			DependencyProperty ItemTemplateProperty = DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(Promotion), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnItemTemplateChanged)));

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		/// <summary>
		/// Runs on each new ItemsSource: a null source returns at once and leaves Albums as it was;
		/// otherwise only Album items are added and anything else is skipped. Albums already in the
		/// collection stay, so assigning a second source of 3 albums after one of 2 leaves 5.
		/// </summary>
		private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue == null)
				return;

			foreach (object item in (IEnumerable)e.NewValue)
			{
				if (item is Evvinor.Plugin.MusicStore.Models.Album && d != null)
					((Promotion)d).Albums.Add(item as Evvinor.Plugin.MusicStore.Models.Album);
			}

			if (d != null)
				((Promotion)d).OnApplyTemplate();
		}

		/// <summary>
		/// Plain CLR property with no change notification; it holds the last value passed through
		/// SelectedItem unless something sets it directly.
		/// </summary>
		public object SelectionItem { get; set; }
		#endregion
		#region Private

		private static AutoResetEvent s_event = new AutoResetEvent(false);

		private static void OnItemTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DataTemplate datatemplate = e.NewValue as DataTemplate;
		}
		#endregion

		#region property

		BindableCollection<Album> _albums;
		/// <summary>
		/// Created on first read and never replaced, so the instance filled by OnItemsSourceChanged
		/// is the same one any binding holds.
		/// </summary>
		public BindableCollection<Album> Albums
		{
			get
			{
				if (_albums == null)
				{
					_albums = new BindableCollection<Album>();
				}
				return _albums;
			}
		}
		#endregion
		private void ui_lstThumbnailCover_SelectItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{

			((Storyboard)FindResource("ui_stbPromotionBackground")).Begin(this);
		}

	}

}
