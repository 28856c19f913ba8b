using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Interfaces
{
  /// <summary>
  /// 리스트 정렬 기능을 제공해야 하는 ViewModel에서 구현해야 하는 인터페이스.
  /// </summary>
  public interface IListSortingVM 
  {
    /// <summary>
    /// 정렬할 수 있는 옵션들이 정의된 리스트 입니다.
    /// </summary>
    TailParamList SortingList
    {
      get;
      set;
    }
    /// <summary>
    /// 선택한 정렬 옵션에 대한 속성.
    /// </summary>
    TailParam SelectedSortInfo
    {
      get;
      set;
    }

    /// <summary>
    /// Sorting 리스트에 대해 특정 아이템을 선택했을 때 시행되어야 하는 Merthod
    /// </summary>
    void OnSortInfoSelected();
  }
}
