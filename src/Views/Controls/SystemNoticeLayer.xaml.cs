/*
 * Code-behind for the system notice layer: the constructor loads the XAML and attaches a Loaded
 * handler whose body is empty, so loading the layer runs no extra code.
 */
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
	/// <summary>
	/// System Notice Layer View
	/// </summary>
	public partial class SystemNoticeLayer : UserControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SystemNoticeLayer()
		{
			this.InitializeComponent();
			this.Loaded += new System.Windows.RoutedEventHandler(SystemNoticeLayer_Loaded);
		}

		/// <summary>
		/// UserControl.Loaded 이벤트 처리
		/// </summary>
		/// <param name="sender">이벤트가 발생한 개체</param>
		/// <param name="e">이벤트에 대한 데이터가 포함된 RoutedEventArgs</param>
		private void SystemNoticeLayer_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
		}
	}
}
