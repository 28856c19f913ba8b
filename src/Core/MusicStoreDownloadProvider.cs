using System;
using Evvinor.Plugin.StoreLib.Interfaces;

namespace Evvinor.Plugin.MusicStore.Core
{
    /// <summary>
    /// 구매한 곡과 뮤직비디오를 내려받는 다운로드 제공자.
    /// </summary>
    public class MusicStoreDownloadProvider : IDownloadProvider
    {
        public event Action<IDownloadProvider, string> DownloadCompleted;
    }
}
