// Stand-in for StoreLib's tail model: something that appends itself to a request URL (e.g. a sort option).
namespace Evvinor.Plugin.StoreLib.Interfaces
{
    public interface ITailModel
    {
        string SerializeTailModel();
    }
}
