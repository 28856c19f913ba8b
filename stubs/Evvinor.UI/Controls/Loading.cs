// Stand-in for the host's UI control Loading: the busy indicator, here an indeterminate progress bar.
using System.Windows.Controls;

namespace Evvinor.UI.Controls
{
    public class Loading : ProgressBar
    {
        public Loading()
        {
            IsIndeterminate = true;
        }
    }
}
