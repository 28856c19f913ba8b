using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.Interfaces
{
  /// <summary>
  /// 위시 리스트에 추가될 수 있는 Contents를 보유한 ViewModel이 구현해야 하는 인터페이스
  /// </summary>
  public interface IContentsAddableVMToWishList
  {
    /// <summary>
    /// 위시리스스에 포함될 수 있는 Contenst를 추가할 수 있는 버튼에 바인딩할 Command를 가진 ICommand 오브젝트
    /// <para>Contents란? Payed, Song, Album, MV 를 키워드로 포함된 이름을 가진 속성들.</para>
    /// </summary>
    ICommand AddContentsToWishListCommand
    {
      get;
    }
  }
}
