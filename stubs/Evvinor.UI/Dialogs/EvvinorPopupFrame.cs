// Stand-in for the host's popup frame window (EvvinorPopupFrame) and its view model: the popup's view sits in the
// frame's named parts (ui_mainRoot > bdr_UserControl > ui_ctcContent) that popups look up.
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.UI.Dialogs
{
    public class EvvinorPopupFrame : Window
    {
        private readonly ContentControl _content = new ContentControl { Name = "ui_ctcContent" };

        public EvvinorPopupFrame()
        {
            DataContext = new EvvinorPopupFrameVM();
            Content = new Grid { Name = "ui_mainRoot", Children = { new Border { Name = "bdr_UserControl", Child = _content } } };
        }

        /// <summary>The popup's view shown in the frame.</summary>
        public object PopupContent
        {
            get { return _content.Content; }
            set { _content.Content = value; }
        }
    }

    public class EvvinorPopupFrameVM
    {
        public void MouseLeftButtonDownCommand_Execute(Window window)
        {
            window.DragMove();
        }
    }
}
