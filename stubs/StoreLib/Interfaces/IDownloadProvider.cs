// Stand-in for StoreLib's download provider contract: reports each finished download's file path.
using System;

namespace Evvinor.Plugin.StoreLib.Interfaces
{
    public interface IDownloadProvider
    {
        event Action<IDownloadProvider, string> DownloadCompleted;
    }
}
