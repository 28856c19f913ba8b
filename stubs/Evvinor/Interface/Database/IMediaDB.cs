// Stand-in for the host's media libraries (IPluginHost.MusicDB, IPluginHost.VideoDB).
namespace Evvinor.Interface.Database
{
    public interface IMediaDB
    {
        bool AddItem(string filePath);
    }
}
