// Stand-in for the host's video player popup frame window and its view model.
using System.Windows;

namespace Evvinor.UI.Dialogs
{
    public class VideoPlayerPopupFrame : EvvinorPopupFrame
    {
    }

    public class VideoPlayerFramePopupVM : EvvinorPopupFrameVM
    {
        public bool IsFullScreenStatus { get; set; }
    }
}
