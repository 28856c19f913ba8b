using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.Interfaces
{
  /// <summary>
  /// 전달된 정보로 단어를 검색할 수 있는 기능을 갖는 ViewModel에서 구현해야 하는 인터페이스
  /// </summary>
  public interface ISearchContents
  {
    /// <summary>
    /// ViewModel.
    /// </summary>
    ICommand SearchContentsCommand
    {
      get;
    }

    /// <summary>
    /// 키워들이 전달된 파라미터타입으로 검색할 수 있는 기능을 구현하는 메서드
    /// </summary>
    /// <param name="param">Parameter.</param>
    void OnSearchContents(object param);
  }
}
