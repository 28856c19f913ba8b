// Stand-in for the host's player: keeps source, state and position and raises the player events; it decodes no sound.
using System;
using System.Threading;
using System.Windows.Threading;
using Evvinor.Interface.Framework;
using Evvinor.Interface.MainUI;
using Evvinor.Interface.Multimedia;
using Evvinor.Interface.Multimedia.MediaPlay;

namespace Evvinor.Host
{
    /// <summary>
    /// Every item lasts trackLength. While playing, a timer advances Current once a second on the
    /// dispatcher of the thread that created the player (as a media element would report it).
    /// At the end of an item it plays the next one, or stops after the last.
    /// </summary>
    public class Player : IPlayerControl
    {
        private static readonly TimeSpan TickInterval = TimeSpan.FromSeconds(1);

        private readonly TimeSpan _trackLength;
        private readonly Dispatcher _dispatcher;
        private readonly Timer _timer;

        public Player(TimeSpan trackLength)
        {
            _trackLength = trackLength;
            _dispatcher = Dispatcher.CurrentDispatcher;
            _timer = new Timer(OnTick, null, Timeout.Infinite, Timeout.Infinite);
            MediaType = EMediaType.EMediaType_Audio;
            CurrentPlayState = PlayStates.Ready;
        }

        #region State

        public string Source { get; set; }

        public PlaylistProviderBase PlayListProvider { get; set; }

        public IPlugin OwnerPlugin { get; set; }

        public string DisplayMessageMain { get; set; }

        public string DisplayMessageSub { get; set; }

        public EMediaType MediaType { get; set; }

        public PlayStates CurrentPlayState { get; private set; }

        public bool IsPlaying
        {
            get { return CurrentPlayState == PlayStates.PLAYING; }
        }

        public TimeSpan Total { get; private set; }

        public TimeSpan Current { get; private set; }

        public bool IsEnableNextButton
        {
            get { return IsNextPlayItem(); }
        }

        #endregion

        #region Events

        public event Action<IMediaPlayControl> Played;
        public event Action<IMediaPlayControl> Paused;
        public event Action<IMediaPlayControl> Stopped;
        public event Action<IMediaPlayControl> Resumed;
        public event Action<IMediaPlayControl> Closed;
        public event Action<IMediaPlayControl> ProgressUpdated;
        public event Action<IPlayListControl, string> NextItemPlayed;
        public event Action<IPlayListControl, string> PrevItemPlayed;
        public event Action<IPlayListControl, int, string> SpecificItemPlayed;

        #endregion

        #region Commands

        /// <summary>
        /// Resumes when paused (Resumed, then Played as the item plays on); otherwise starts the
        /// provider's current item (or Source) from the beginning.
        /// </summary>
        public void Play()
        {
            if (CurrentPlayState == PlayStates.PLAYING)
                return;
            if (CurrentPlayState == PlayStates.PAUSE)
            {
                SetPlaying();
                Resumed?.Invoke(this);
                Played?.Invoke(this);
                return;
            }
            if (PlayListProvider != null && PlayListProvider.Current != null)
                Source = PlayListProvider.Current;
            if (Source == null)
                return;
            StartItem();
            Played?.Invoke(this);
        }

        public void Pause()
        {
            if (CurrentPlayState != PlayStates.PLAYING)
                return;
            StopTimer();
            CurrentPlayState = PlayStates.PAUSE;
            Paused?.Invoke(this);
        }

        public void Stop()
        {
            if (Source == null)
                return;
            StopTimer();
            Current = TimeSpan.Zero;
            CurrentPlayState = PlayStates.STOP;
            Stopped?.Invoke(this);
        }

        /// <summary>Unloads the item: Closed is raised while Source still names it, then Source is cleared.</summary>
        public void Close()
        {
            StopTimer();
            Current = TimeSpan.Zero;
            CurrentPlayState = PlayStates.Ready;
            Closed?.Invoke(this);
            Source = null;
        }

        public bool IsNextPlayItem()
        {
            return PlayListProvider != null && PlayListProvider.Source != null
                && PlayListProvider.CurrentIndex + 1 < PlayListProvider.Source.Count;
        }

        public void PlayNext()
        {
            if (!IsNextPlayItem())
                return;
            PlayListProvider.CurrentIndex++;
            Source = PlayListProvider.Current;
            StartItem();
            NextItemPlayed?.Invoke(this, Source);
        }

        /// <summary>Starts the provider's item at index: SpecificItemPlayed, then Played as the item opens.</summary>
        public void PlayAt(int index)
        {
            if (PlayListProvider == null)
                return;
            PlayListProvider.CurrentIndex = index;
            Source = PlayListProvider.Current;
            if (Source == null)
                return;
            StartItem();
            SpecificItemPlayed?.Invoke(this, index, Source);
            Played?.Invoke(this);
        }

        /// <summary>Moves the position of a playing item by elapsed and raises ProgressUpdated; at the end of the item plays the next one or stops.</summary>
        private void Advance(TimeSpan elapsed)
        {
            if (CurrentPlayState != PlayStates.PLAYING)
                return;
            Current = Current + elapsed < Total ? Current + elapsed : Total;
            ProgressUpdated?.Invoke(this);
            if (CurrentPlayState == PlayStates.PLAYING && Current >= Total)
            {
                if (IsNextPlayItem())
                    PlayNext();
                else
                    Stop();
            }
        }

        #endregion

        private void StartItem()
        {
            Total = _trackLength;
            Current = TimeSpan.Zero;
            SetPlaying();
        }

        private void SetPlaying()
        {
            CurrentPlayState = PlayStates.PLAYING;
            _timer.Change(TickInterval, TickInterval);
        }

        private void StopTimer()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        private void OnTick(object state)
        {
            _dispatcher.BeginInvoke((Action)(() => Advance(TickInterval)));
        }
    }
}
