/*
 * Plays one music video in a popup that can switch between its normal size and the full bounds of
 * the screen it is on. The video comes either straight from the popup parameter or, when given a
 * Song, from a VideoDetailInfo request answered in OnModelLoaded; both paths end in
 * LoadMusicVideoStreaming, which publishes the streaming URI for the player to bind to. The size
 * commands change ControlWidth and ControlHeight, restoring from OriginWidth and OriginHeight,
 * which the constructor fixes at 493 by 368.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels {
    using Evvinor.Interface.Util;
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Core.Utils;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Popup;
    using Evvinor.Plugin.StoreLib.WebData;
    using Evvinor.UI.Dialogs;
    using Evvinor.UI.Util;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;

    public class VideoPopupVM : MusicStorePopupVMBase
    {
        #region Command

        private ICommand _fullSizeCommand;
        private ICommand _normalSizeCommand;

        #endregion Command

        private double _controlHeight = 100d;
        private double _controlWidth = 100d;
        private bool _isFullSize = false;
        private MusicVideo _musicVideoInfo;
        private Uri _streamingUri = null;
        private string _playingTime;

        public VideoPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen, IPopupParam popupParam)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
            // Sizes are set before the parameter check so the popup has its normal size even when
            // it returns early.
            this.OriginWidth = this.ControlWidth = 493;
            this.OriginHeight = this.ControlHeight = 368;

            // A null parameter or one of another type fails the type test, so the popup opens with
            // no video.
            if (popupParam is PopupParam == false)
            {
                EvvinorLogger.Log("[MS] PopupParam is null.");
                return;
            }

            PopupParam param = popupParam as PopupParam;
            // For a Song the video details are requested and handled when OnModelLoaded receives
            // them; a MusicVideo is used at once; any other model type starts nothing.
            if (param.Model is Song)
            {
                RequestData(new DataRequestParam(DataRequestTypes.VideoDetailInfo, param.Model));
            }
            else if (param.Model is MusicVideo)
            {
                this.MusicVideoInfo = param.Model as MusicVideo;
                LoadMusicVideoStreaming();
            }
        }

        public ICommand FullSizeCommand
        {
            get
            {
                if (_fullSizeCommand == null)
                {
                    _fullSizeCommand = new RelayCommand(
                        (param) =>
                        {
                            this.OnFullSize(param);
                        });
                }

                return _fullSizeCommand;
            }
        }

        /// <summary>
        /// Reads IsFullSize rather than toggling it, so the flag must already hold the wanted mode
        /// when the command runs; true grows the view to the screen, false puts back the normal
        /// size.
        /// </summary>
        private void OnFullSize(object param)
        {
            if (IsFullSize)
            {
                // The screen is found from the window handle of the enclosing popup frame, so full
                // size fills whichever monitor the popup is on.
                object popupParent = VisualTreeSearch.FindParentControlOfType(param, typeof(EvvinorPopupFrame));
                WindowInteropHelper interopHelper = new WindowInteropHelper(popupParent as Window);
                System.Windows.Forms.Screen currentScreen = System.Windows.Forms.Screen.FromHandle(interopHelper.Handle);

                UserControl currentView = param as UserControl;
                if (currentView != null)
                {
                    // point is the screen's top-left corner in the view's own coordinates, so it
                    // is negative when the view sits right of and below that corner.
                    Point point = currentView.PointFromScreen(new Point(currentScreen.Bounds.X, currentScreen.Bounds.Y));
                    Border border = VisualTreeSearch.GetDescendantByName(popupParent, "bdr_UserControl") as Border;
                    Grid popupMainGrid = VisualTreeSearch.GetDescendantByName(popupParent, "ui_mainRoot") as Grid;

                    if (popupMainGrid != null && border != null)
                    {
                        // Worked example at one screen unit per pixel: a 1920 by 1080 screen, a
                        // view at screen (200, 150), a 513 by 388 grid and a margin of 10 all
                        // round give point (-200, -150), popup 493 by 368, left 693, top 518,
                        // right 1227, bottom 562, and the margin (-200, -150, -1227, -562) pushes
                        // the view's edges out toward the screen edges.
                        double popupWidth = popupMainGrid.ActualWidth - (border.Margin.Left + border.Margin.Right);
                        double popupHeight = popupMainGrid.ActualHeight - (border.Margin.Top + border.Margin.Bottom);
                        double left = popupWidth - point.X;
                        double top = popupHeight - point.Y;

                        double right = currentScreen.Bounds.Width - left;
                        double bottom = currentScreen.Bounds.Height - top;

                        currentView.Margin = new Thickness(point.X, point.Y, -right, -bottom);
                    }
                }

                // Width and height are set to the screen bounds even when the view or the named
                // elements are not found, so the size still changes without the margin shift.
                this.ControlHeight = currentScreen.Bounds.Height;
                this.ControlWidth = currentScreen.Bounds.Width;
            }
            else
            {
                this.ControlWidth = OriginWidth;
                this.ControlHeight = OriginHeight;
            }
        }

        public ICommand NormalSizeCommand
        {
            get
            {
                if (_normalSizeCommand == null)
                {
                    _normalSizeCommand = new RelayCommand(
                        (param) =>
                        {
                            this.OnNormalSize(param);
                        });
                }

                return _normalSizeCommand;
            }
        }

        /// <summary>
        /// Unlike OnFullSize this also sets IsFullSize to false, so the flag and the size agree
        /// afterwards.
        /// </summary>
        private void OnNormalSize(object param)
        {
            this.ControlWidth = OriginWidth;
            this.ControlHeight = OriginHeight;
            this.IsFullSize = false;
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);
            DataRequestTypes requestType = (DataRequestTypes)args.DataRequestParam.DataRequestType;
            if (requestType == DataRequestTypes.VideoDetailInfo)
            {
                this.MusicVideoInfo = args.Model as MusicVideo;
                LoadMusicVideoStreaming();
            }
        }

        /// <summary>
        /// Without a video or with an empty URL StreamingUri keeps its value; a URL that is not a
        /// valid absolute URI makes the Uri constructor throw.
        /// </summary>
        private void LoadMusicVideoStreaming()
        {
            if (this.MusicVideoInfo != null && !string.IsNullOrEmpty(this.MusicVideoInfo.MusicVideoStreamingUrl))
            {
                this.StreamingUri = new Uri(this.MusicVideoInfo.MusicVideoStreamingUrl);
            }
        }

        private bool CurrentFullSizeMode { get; set; }

        private double OriginWidth { get; set; }

        private double OriginHeight { get; set; }

        public double ControlHeight
        {
            get { return _controlHeight; }
            set
            {
                _controlHeight = value;
                OnPropertyChanged("ControlHeight");
            }
        }

        public double ControlWidth
        {
            get { return _controlWidth; }
            set
            {
                _controlWidth = value;
                OnPropertyChanged("ControlWidth");
            }
        }

        public bool IsFullSize
        {
            get { return _isFullSize; }
            set
            {
                _isFullSize = value;
                OnPropertyChanged("IsFullSize");
            }
        }

        public MusicVideo MusicVideoInfo
        {
            get
            {
                return _musicVideoInfo;
            }
            set
            {
                _musicVideoInfo = value;
                OnPropertyChanged("MusicVideoInfo");
            }
        }

        public Uri StreamingUri
        {
            get
            {
                return _streamingUri;
            }
            set
            {
                _streamingUri = value;
                OnPropertyChanged("StreamingUri");
            }
        }

        public string PlayingTime
        {
            get
            {
                return _playingTime;
            }
            set
            {
                _playingTime = value;
                OnPropertyChanged("PlayingTime");
            }
        }
    }
}
