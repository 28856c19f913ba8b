// Stand-in for the host framework's media side of the player (what is playing and where).
using System;

namespace Evvinor.Interface.Multimedia.MediaPlay
{
    public interface IMediaPlayControl
    {
        string Source { get; set; }

        TimeSpan Total { get; }

        TimeSpan Current { get; }
    }
}
