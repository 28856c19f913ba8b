// Stand-in for the host framework's access to its player, implemented by a plug-in that plays media.
using Evvinor.Interface.MainUI;

namespace Evvinor.Interface.Framework
{
    public interface IPlayerControlFramework
    {
        IPlayerControl Player { get; }
    }
}
