// Stand-in for the host's player control (IPlayerControlFramework.Player).
using System;
using Evvinor.Interface.Framework;
using Evvinor.Interface.Multimedia;
using Evvinor.Interface.Multimedia.MediaPlay;

namespace Evvinor.Interface.MainUI
{
    public interface IPlayerControl : IMediaPlayControl, IPlayListControl
    {
        IPlugin OwnerPlugin { get; set; }

        string DisplayMessageMain { get; set; }

        string DisplayMessageSub { get; set; }

        EMediaType MediaType { get; }

        bool IsPlaying { get; }

        PlayStates CurrentPlayState { get; }

        bool IsEnableNextButton { get; }

        void Play();

        void Pause();

        void Stop();

        void Close();

        void PlayNext();

        bool IsNextPlayItem();

        void PlayAt(int index);

        event Action<IMediaPlayControl> Played;

        event Action<IMediaPlayControl> Paused;

        event Action<IMediaPlayControl> Stopped;

        event Action<IMediaPlayControl> Resumed;

        event Action<IMediaPlayControl> Closed;

        event Action<IMediaPlayControl> ProgressUpdated;

        event Action<IPlayListControl, string> NextItemPlayed;

        event Action<IPlayListControl, string> PrevItemPlayed;

        event Action<IPlayListControl, int, string> SpecificItemPlayed;
    }
}
