// Stand-in for the host's popup frame window (EvvinorPopupFrame) and its view model.
using System.Windows;

namespace Evvinor.UI.Dialogs
{
    public class EvvinorPopupFrame : Window
    {
    }

    public class EvvinorPopupFrameVM
    {
        public void MouseLeftButtonDownCommand_Execute(Window window)
        {
            window.DragMove();
        }
    }
}
