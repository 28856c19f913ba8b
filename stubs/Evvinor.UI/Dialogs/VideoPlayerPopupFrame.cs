// Stand-in for the host's video player popup frame window and its view model.
namespace Evvinor.UI.Dialogs
{
    public class VideoPlayerPopupFrame : EvvinorPopupFrame
    {
        public VideoPlayerPopupFrame()
        {
            DataContext = new VideoPlayerFramePopupVM();
        }
    }

    public class VideoPlayerFramePopupVM : EvvinorPopupFrameVM
    {
        public bool IsFullScreenStatus { get; set; }
    }
}
