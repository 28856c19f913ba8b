/*
 * Lyrics popup on PopupViewBase; construction only runs InitializeComponent for its markup.
 */
using Evvinor.Plugin.StoreLib.Popup;

namespace Evvinor.Plugin.MusicStore.Views.Popup
{
    public partial class LyricsPopup : PopupViewBase
    {
        public LyricsPopup()
        {
            InitializeComponent();
        }
    }
}
