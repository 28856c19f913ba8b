// Stand-in for StoreLib's web browser overlay: puts a WebBrowser into the given placement element.
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.StoreLib.Helpers.WebBrowserOveray
{
    public class WebBrowserOverlay
    {
        public WebBrowserOverlay(FrameworkElement placementTarget)
        {
            WebBrowser = new WebBrowser();

            if (placementTarget is Panel)
                ((Panel)placementTarget).Children.Add(WebBrowser);
            else if (placementTarget is Decorator)
                ((Decorator)placementTarget).Child = WebBrowser;
            else if (placementTarget is ContentControl)
                ((ContentControl)placementTarget).Content = WebBrowser;
        }

        public WebBrowser WebBrowser { get; private set; }
    }
}
