/*
 * Wraps a sequence of MyComputer records as one model.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class MyComputerList : IContentsStoreModel
    {
        public System.Collections.Generic.IEnumerable<MyComputer> MyComputers { get; set; }
    }
}
