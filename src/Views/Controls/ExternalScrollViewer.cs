/*
 * Scrolls like a normal ScrollViewer but clears Handled after processing the wheel, so parent
 * elements still receive it.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// ExternalScrollViewer에 대한 상호 작용 논리
    /// </summary>
    public class ExternalScrollViewer : ScrollViewer
    {
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            e.Handled = false;
        }
    }
}
