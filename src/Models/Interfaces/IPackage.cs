/*
 * Exposes a settable Goods sequence and a read-only SeasonGoods sequence.
 */
using System.Collections.Generic;
namespace Evvinor.Plugin.MusicStore.Models.Interfaces
{
  public interface IPackage
  {
    IEnumerable<Goods> Goods
    {
      get;
      set;
    }

    IEnumerable<Goods> SeasonGoods
    {
      get;
    }
  }
}
