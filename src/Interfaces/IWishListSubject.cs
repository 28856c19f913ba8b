/*
 * Contract with one method that hands a store model to UpdateWishList.
 */
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Interfaces
{
  public interface IWishListSubject
  {
    void UpdateWishList(IContentsStoreModel model);
  }
}
