namespace Evvinor.Plugin.MusicStore.Core
{
    /// <summary>
    /// 뮤직 스토어의 팝업 제공자: MusicStorePopupProviderBase maps each popup type to its view model and view.
    /// </summary>
    public class MusicStorePopupProvider : MusicStorePopupProviderBase
    {
    }
}
