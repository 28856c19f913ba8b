// Stand-in for the host's UI control MediaController (the main window's player bar, looked up by type).
using System.Windows.Controls;

namespace Evvinor.UI.Controls
{
    public class MediaController : UserControl
    {
    }
}
