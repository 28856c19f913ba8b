// Stand-in for the host framework's media kind flags of the player.
using System;

namespace Evvinor.Interface.Multimedia
{
    [Flags]
    public enum EMediaType
    {
        EMediaType_Audio = 1
    }
}
