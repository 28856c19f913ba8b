// Stand-in for the host's UI control ImageToggleButton: a plain ToggleButton.
using System.Windows.Controls.Primitives;

namespace Evvinor.UI.Controls
{
    public class ImageToggleButton : ToggleButton
    {
    }
}
