// Stand-in for the host's UI control ImageButton: a plain Button.
using System.Windows.Controls;

namespace Evvinor.UI.Controls
{
    public class ImageButton : Button
    {
    }
}
