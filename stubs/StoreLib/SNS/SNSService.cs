// Stand-in for StoreLib's SNS sharing: opens the service's share page in the browser.
using System;
using System.Diagnostics;

namespace Evvinor.Plugin.StoreLib.SNS
{
    public interface ISNSService
    {
        void Post(string url, string message);
    }

    public class SNSFacebookService : ISNSService
    {
        public void Post(string url, string message)
        {
            Process.Start("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(url ?? string.Empty)
                          + "&t=" + Uri.EscapeDataString(message ?? string.Empty));
        }
    }

    public class SNSTwitterService : ISNSService
    {
        public void Post(string url, string message)
        {
            Process.Start("https://twitter.com/intent/tweet?url=" + Uri.EscapeDataString(url ?? string.Empty)
                          + "&text=" + Uri.EscapeDataString(message ?? string.Empty));
        }
    }
}
