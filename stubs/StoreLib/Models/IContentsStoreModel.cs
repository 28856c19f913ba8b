// Stand-in for StoreLib's model marker: every store model (request input or parsed result) implements it.
namespace Evvinor.Plugin.StoreLib.Models
{
    public interface IContentsStoreModel
    {
    }
}
