/*
 * Code-behind for a video player popup that plays a music video in a MediaElement and keeps the
 * player, the progress slider, the time labels and the volume and mute controls in step. A 200 ms
 * DispatcherTimer copies the playback position into the UI, and the IsSeek flag stops it from
 * doing so while the user drags the slider. Each play, seek or skip calls a remote streaming
 * check. Pausing or closing calls an end-streaming request. Both requests share one lazily created
 * CookieHelper, and each completion handler unsubscribes itself when it runs. Without streaming
 * rights, playback is cut off once it passes 45 seconds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Evvinor.Interface.Util;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.StoreLib.Helpers;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.SignIn;
using Evvinor.UI.Controls;
using Evvinor.UI.Dialogs;
using Evvinor.UI.Util;
using Evvinor.Plugin.MusicStore.Models;
using System.Xml.Linq;

namespace Evvinor.Plugin.MusicStore.Views {
	public partial class VideoPopup : PopupViewBase {
		/// <summary>
		/// Size read from the base right after InitializeComponent, restored when the maximize
		/// toggle is unchecked.
		/// </summary>
		private double _originWidth;
	    private double _originHeight;
		/// <summary>
		/// Window that hosts this view, found on Loaded; its Deactivated and PreviewKeyDown events
		/// are subscribed there.
		/// </summary>
		private Window _evvinorPopupFrame;
	    /// <summary>
	    /// True while the left mouse button is held on the progress slider, so timer_Tick leaves
	    /// the slider value alone during a drag.
	    /// </summary>
	    private bool IsSeek;
	    /// <summary>
	    /// True while the volume slider is being dragged; part_itb_Unchecked then skips restoring
	    /// the slider value.
	    /// </summary>
	    private bool _isSeekVolume;
        public bool IsSeekVolume { get { return _isSeekVolume; } set { _isSeekVolume = value; } }
	    private CookieHelper _ST_CookieHelper;
	    /// <summary>
	    /// Reports false rather than throwing when the player element is not yet available.
	    /// </summary>
	    private bool IsBuffering {
	        get {
	            if (mediaPlayer == null) return false;
	            else return mediaPlayer.IsBuffering;
	        }
	    }
        /// <summary>
        /// Mute toggle inside the volume popup, captured in Slider_Loaded; the outer volume
        /// toggle's handlers mirror their checked state onto it and do nothing while it is still
        /// null.
        /// </summary>
        ToggleButton tbSubVolumeControl = null;
		/// <summary>
		/// Starts the position timer straight away, so the slider and time labels track the player
		/// from construction on.
		/// </summary>
		public VideoPopup() {
			InitializeComponent();
			this._originWidth = base.Width;
			this._originHeight = base.Height;

			timer = new DispatcherTimer();
			timer.Interval = TimeSpan.FromMilliseconds(200);
	        timer.Tick += timer_Tick;
            // Registered with handledEventsToo set to true because the slider handles mouse-down
            // on its own track and thumb; without it IsSeek would not be set and the timer would
            // fight the user's drag.
            ui_sliderProgressBar.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(ui_sliderProgressBar_PreviewMouseLeftButtonDown), true);
            ui_sliderProgressBar.ValueChanged += new RoutedPropertyChangedEventHandler<double>(ui_sliderProgressBar_ValueChanged);
	        timer.Start();
		}

		/// <summary>
		/// Takes the video UID only when the parameter is a PopupParam whose Model is a MusicVideo;
		/// otherwise MusicVideoUid stays null and the streaming check URL carries no uid.
		/// </summary>
		public VideoPopup(IPopupParam videoPopupParam) : this() {
			if(videoPopupParam is PopupParam) {
				PopupParam param = videoPopupParam as PopupParam;
				if(param.Model is MusicVideo) {
					MusicVideo video = param.Model as MusicVideo;
					EvvinorLogger.Log(string.Format("[MusicStore] MusicVideo MusicVideoUid : {0}", video.MusicVideoUid));
					MusicVideoUid = video.MusicVideoUid;
				}
			}
		}
        #region Slider

	    /// <summary>
	    /// Runs on every slider value change, including the timer's updates every 200 ms, so the
	    /// limit is checked about five times a second during playback.
	    /// </summary>
	    private void ui_sliderProgressBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)//미리듣기 45초 제한
	    {

	        // The limit applies only when the sign-in provider reports streaming as not enabled;
	        // for example, a position of 46 s without streaming rights stops the player and
	        // unchecks the play button.
	        if (mediaPlayer.Position.TotalSeconds > 45 && !MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetEnableUseStreaming())
	        {
	            mediaPlayer.Stop();
                ui_btnPlayPause.IsChecked = false;
                // Falls back to a built-in message when the localized resource is empty, and
                // writes it back to the resource.
                if (string.IsNullOrEmpty(CommonResource.StringResource.MS_RES0355))
                {
                    CommonResource.StringResource.MS_RES0355 = "회원님은 45초 미리듣기만 가능합니다.";
                }
                EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0355);
	        }
	    }


        /// <summary>
        /// Created on first use and then reused, so the check and end-streaming requests share one
        /// helper and its HttpRequestCompleted event.
        /// </summary>
        private CookieHelper ST_ServiceCookieHelper
        {
            get
            {
                if (_ST_CookieHelper == null)
                {
                    _ST_CookieHelper = new CookieHelper();
                }

                return _ST_CookieHelper;
            }
        }

        /// <summary>
        /// Returns without any request unless the user is signed in and streaming is enabled;
        /// exceptions, for example from reading NaturalDuration before the media has a duration,
        /// are logged and swallowed.
        /// </summary>
        private void CheckEnableUser()
        {
            if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState() || !MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetEnableUseStreaming()) return;

            try
            {
                ISignInProvider signinProvider = MusicStoreManager.Instance.CPInfo.GetSignInProvider();
                if (signinProvider.GetSignInState())
                {
                    // The duration parameter is the remaining playback time in whole seconds: for
                    // a 200 s video at position 1:05 it is 200 - 65 = 135.
                    string checkURL = string.Format("{0}/mapping.action?key=CheckStreaming&duration={1}&streamingType=M&uid={2}", CommonResource.KTDomainName, ((int)mediaPlayer.NaturalDuration.TimeSpan.TotalSeconds) - ((mediaPlayer.Position.Hours * 60 + mediaPlayer.Position.Minutes) * 60 + mediaPlayer.Position.Seconds), MusicVideoUid);
                    // The completion handler is attached after the async request is started, and
                    // CheckStream_Completed removes it when it runs.
                    ST_ServiceCookieHelper.HttpWebRequestAsync(checkURL);
                    ST_ServiceCookieHelper.HttpRequestCompleted += new HttpRequestCompletedEventHandler(CheckStream_Completed);
                    EvvinorLogger.Log(string.Format("[MusicStore] MV CheckStreaming : {0} - mvdev", checkURL));
                }
            }
            catch (Exception ex)
            {
                EvvinorLogger.Log(ex.Message);
            }
        }

        /// <summary>
        /// Unsubscribes first, so one completion is handled once per subscription whatever happens
        /// during parsing.
        /// </summary>
        private void CheckStream_Completed(object sender, HttpRequestDataEventArgs args)
        {
            ST_ServiceCookieHelper.HttpRequestCompleted -= CheckStream_Completed;

            try
            {
                var doc = XDocument.Parse(args.Data);
                EvvinorLogger.Log(string.Format("[MusicStore] MV CheckStreaming Response : {0} - mvdev", args.Data.Replace("\n", "")));
                var Response = doc.Root.Element("DuplicationStreaming");

                if (doc.Root.Element("DuplicationStreaming") != null)
                {
                    bool result = true;
                    // If the Result text is not a valid boolean, TryParse leaves result false and
                    // playback is stopped the same as on an explicit false.
                    bool.TryParse(Response.Element("Result").Value, out result);
                    // A missing ErrorCode or Description element throws here; the catch below only
                    // logs it, and playback continues.
                    string ErrorCode = Response.Element("ErrorCode").Value;
                    string Description = Response.Element("Description").Value;


                    if (!result)
                    {
                        // The stop and message box are posted to the application dispatcher so the
                        // MediaElement and dialog are used on the UI thread.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            mediaPlayer.Stop();
                            EvvinorMessageBox.Show(Description);
                        }));
                    }
                }
            }
            catch (Exception e)
            {
                EvvinorLogger.Log(string.Format("[MusicStore] MV CheckStreimng Exception Message : {0} - mvdev", e.Message));
                EvvinorLogger.Log(string.Format("[MusicStore] MV CheckStreimng Exception Source : {0} - mvdev", e.Source));
            }
        }


	    #endregion

	    /// <summary>
	    /// Also runs when code sets IsChecked to true, as MediaOpened and BufferingEnded do, so
	    /// those paths also start playback and the streaming check.
	    /// </summary>
	    private void ui_btnPlayPause_Checked(object sender, RoutedEventArgs e) {
			if (mediaPlayer.IsBuffering) return;

			mediaPlayer.Play();
			CheckEnableUser();

			// Restarts the timer after MediaEnded has stopped it.
			if (!timer.IsEnabled) timer.Start();
		}
		
		/// <summary>
		/// Pausing ends the streaming session on the server, but only when the player reports that
		/// it can pause.
		/// </summary>
		private void ui_btnPlayPause_Unchecked(object sender, RoutedEventArgs e) {
			if (mediaPlayer.IsBuffering) return;
			if (mediaPlayer.CanPause) {
				mediaPlayer.Pause();
                EndStreaming();
			}
		}

		/// <summary>
		/// Resets the label, slider and play toggle to the start, and stops the timer so it no
		/// longer updates the UI until play is pressed again.
		/// </summary>
		private void mediaPlayer_MediaEnded(object sender, RoutedEventArgs e) {
			ui_btnPlayPause.IsChecked = false;
			ui_tbkCurrentPlayingTime.Text = string.Format("{0:D2}:{1:D2}", 0, 0);
			ui_sliderProgressBar.Value = 0;

			mediaPlayer.Stop(); 
			timer.Stop(); 
		}

		/// <summary>
		/// Only a Windows Media Player version error closes the popup after showing its message;
		/// other failures just uncheck the play button.
		/// </summary>
		private void mediaPlayer_MediaFailed(object sender, System.Windows.ExceptionRoutedEventArgs e) {
			ui_btnPlayPause.IsChecked = false;

			InvalidWmpVersionException exception = e.ErrorException as InvalidWmpVersionException;
			if (exception != null) {
				EvvinorMessageBox.Show(exception.Message, CommonResource.StringResource.MS_RES0032);
				Close();
			}
		}

		/// <summary>
		/// Checking the play button here runs ui_btnPlayPause_Checked, which starts playback and
		/// the streaming check.
		/// </summary>
		private void mediaPlayer_MediaOpened(object sender, RoutedEventArgs e) {
			ui_btnPlayPause.IsChecked = true;
			// NaturalDuration.TimeSpan throws when the media has no known duration; the empty
			// catch leaves the total time label and slider maximum unchanged.
			try {				
				ui_tbkPlayingTime.Text = string.Format("{0:D2}:{1:D2}", mediaPlayer.NaturalDuration.TimeSpan.Minutes, mediaPlayer.NaturalDuration.TimeSpan.Seconds);
				// The slider works in milliseconds, matching timer_Tick and the seek on mouse-up.
				ui_sliderProgressBar.Maximum = mediaPlayer.NaturalDuration.TimeSpan.TotalMilliseconds;
			}
			catch (Exception) {
			}
		}
		
		/// <summary>
		/// Called every 200 ms from the constructor on until Unloaded or MediaEnded stops the
		/// timer.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e) {
			TimeSpan ts = mediaPlayer.Position;
			ui_tbkCurrentPlayingTime.Text = string.Format("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);

			// Skipped during a drag so the thumb stays where the user is dragging it.
			if (!IsSeek) {
			    ui_sliderProgressBar.Value = mediaPlayer.Position.TotalMilliseconds;
			}
			if (IsBuffering)
			    ui_tbkBufferingNumber.Text = GetBufferingPercentage();
		}

	    /// <summary>
	    /// BufferingProgress runs from 0 to 1, so 0.5 becomes "50"; returns "0" when the player is
	    /// null.
	    /// </summary>
	    private string GetBufferingPercentage()
	    {
	        string percentage = "0";
			if (mediaPlayer == null ) {
				return percentage;
			}
            percentage = (mediaPlayer.BufferingProgress * 100).ToString();
	        return percentage;
	    }

		private void UpdateCurrentTimePosition(TimeSpan ts) {
			ui_tbkCurrentPlayingTime.Text = string.Format("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
		}

		/// <summary>
		/// Playback is requested as soon as the element is initialized.
		/// </summary>
		private void mediaPlayer_Initialized(object sender, EventArgs e) {
			mediaPlayer.Play();
		}

		/// <summary>
		/// Checking the play button runs the Checked handler, which resumes playback and calls the
		/// streaming check again.
		/// </summary>
		private void mediaPlayer_BufferingEnded(object sender, RoutedEventArgs e) {
			ui_grdBuffering.Visibility = System.Windows.Visibility.Hidden;
			ui_btnPlayPause.IsChecked = true;
		}

		private void mediaPlayer_BufferingStarted(object sender, RoutedEventArgs e) {
			ui_grdBuffering.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Clears IsSeek before moving the player, so the next tick follows the new position; the
		/// slider value is read as milliseconds.
		/// </summary>
		private void ui_sliderProgressBar_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
			IsSeek = false;
			if (sender is Slider) {
				TimeSpan ts = TimeSpan.FromMilliseconds((sender as Slider).Value);
				mediaPlayer.Position = ts;
                CheckEnableUser(); //seek시점으로 Streaming 허용여부 체크
			}
		}

	    /// <summary>
	    /// Created in the constructor; Unloaded stops it and detaches timer_Tick.
	    /// </summary>
	    private DispatcherTimer timer;

	    private void PopupViewBase_Unloaded(object sender, RoutedEventArgs e) {
		    timer.Stop();
		    timer.Tick -= timer_Tick;
	    }

	    private void ui_sliderProgressBar_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			IsSeek = true;
		}

		/// <summary>
		/// Records the dragged volume as the level to come back to after unmuting.
		/// </summary>
		private void ui_sldVolume_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			if (sender is Slider) {
				LastVolume = (sender as Slider).Value;
			}
			IsSeekVolume = false;
		}

		private void ui_sldVolume_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			IsSeekVolume = true;
		}

        /// <summary>
        /// Makes Slider_Loaded's setup run once even if the volume slider is loaded again, for
        /// example when its popup reopens.
        /// </summary>
        private bool _isLoadedVolumeSlider = false;

		/// <summary>
		/// Starts the popup's volume from the main window's media controller volume slider, or 0.5
		/// when that slider cannot be found, and applies it to the player, LastVolume and this
		/// slider together.
		/// </summary>
		private void Slider_Loaded(object sender, RoutedEventArgs e)
		{
              Double provideVolumeLevel = 0.5;
			if (!_isLoadedVolumeSlider)
			{
			    if (sender != null)
			    {
					Slider slider = sender as Slider;
					if (slider != null)
					{
					    {
							// Searches the main window's visual tree, so this only finds the value
							// while that controller is in the tree.
							MediaController controller = (MediaController)VisualTreeSearch.GetDescendantByType(Application.Current.MainWindow, typeof(MediaController));
							if (controller != null)
							{
								ImageToggleButton volToggleButton = VisualTreeSearch.GetDescendantByName(controller, "ui_imagetogglebuttonVolumn") as ImageToggleButton;
								if (volToggleButton != null)
								{
									Slider volumeSlider = (Slider)VisualTreeSearch.GetDescendantByType(volToggleButton, typeof(Slider));
									if (volumeSlider != null)
									{
										provideVolumeLevel = volumeSlider.Value;
									}
								}
							}
					    }

						mediaPlayer.Volume = LastVolume = slider.Value = provideVolumeLevel;

						_isLoadedVolumeSlider = true;

				        var parentBorder = VisualTreeSearch.FindParentControlByName(sender as UIElement, "Part_VolumeRoot") as Border;
                        tbSubVolumeControl = VisualTreeSearch.GetDescendantByName(parentBorder, "part_itb") as ImageToggleButton;
                        // Volume 0 on start checks the mute toggle so the mute icon matches the
                        // level.
                        if (mediaPlayer.Volume == 0)
				        {
                            if(tbSubVolumeControl != null)
                            {
                                tbSubVolumeControl.IsChecked = true;
                            }
                            else
                            {
                                EvvinorLogger.Log("[MS][VideoPopup][Slider_Loaded]  tbSubVolumeControl is  null.");
                            }
				        }
				    }
					else
					{
						EvvinorLogger.Log("[MS][VideoPopup][Slider_Loaded]  slider is  null.");
					}
			    }
			    else
			    {
					EvvinorLogger.Log("[MS][VideoPopup][Slider_Loaded]  sender is  null.");
			    }
		    }
		}

		/// <summary>
		/// Does nothing while paused; otherwise steps back 10 seconds.
		/// </summary>
		private void ui_btnPrev_Click(object sender, RoutedEventArgs e)
        {
			// 일시정지 상태
			if (ui_btnPlayPause.IsChecked == false) return;

			TimeSpan ts = mediaPlayer.Position;
			ts = ts.Add(new TimeSpan(0, 0, -10));

			// Going below zero lands at 1 s instead: at 0:07, 7 - 10 = -3 s, so the position
			// becomes 0:01.
			if (ts.TotalMilliseconds < 0)
			    mediaPlayer.Position = new TimeSpan(0, 0, 1);
			else
			    mediaPlayer.Position = ts;
			CheckEnableUser(); //10초씩 뒤로 갈경우에도 CheckStreaming Call 유/무 체크
		}

		/// <summary>
		/// Skips 10 seconds forward only while playing; errors from reading NaturalDuration are
		/// swallowed and the position is left unchanged.
		/// </summary>
		private void ui_btnNext_Click(object sender, RoutedEventArgs e) {
			if (ui_btnPlayPause.IsChecked == false) return;

			TimeSpan ts = mediaPlayer.Position;
			ts = ts.Add(new TimeSpan(0, 0, 10));
            try
            {
                // For example, at 2:55 of a 3:00 video, 3:05 is not less than 3:00, so the
                // position becomes 2:57.
                if (ts.TotalMilliseconds >= mediaPlayer.NaturalDuration.TimeSpan.TotalMilliseconds)
                {// 10초를 더 했을 때 재생시간이 영상 길이보다 커지는 경우, 영상 길이 보다 3초 전으로 이동시킴
                    mediaPlayer.Position = mediaPlayer.NaturalDuration.TimeSpan.Add(new TimeSpan(0, 0, -3));
                }
                else
                    mediaPlayer.Position = ts;
                CheckEnableUser(); //10초씩 앞으로 갈경우에도 CheckStreaming Call 유/무 체크
            }
            catch (Exception)
            {
	        }
		}

		private void ui_buttonMax_Checked(object sender, RoutedEventArgs e)
        {
		}

		/// <summary>
		/// Restores the size recorded in the constructor.
		/// </summary>
		private void ui_buttonMax_Unchecked(object sender, RoutedEventArgs e)
        {
			base.Width = this._originWidth;
			base.Height = this._originHeight;
		}

		/// <summary>
		/// Saves the slider level as LastVolume before zeroing the slider; the zero then reaches
		/// ui_sliderVolume_ValueChanged, which sets the player volume to 0.
		/// </summary>
		private void part_itb_Checked(object sender, RoutedEventArgs e) {
			var parentBorder = VisualTreeSearch.FindParentControlByName(sender as UIElement, "Part_VolumeRoot") as Border;
      		Slider slider = VisualTreeSearch.GetDescendantByName(parentBorder, "ui_sldVolume") as Slider;
			if (slider != null) {
				LastVolume = slider.Value;
				slider.Value = 0;
			}
			mediaPlayer.IsMuted = true;
		}

		public double LastVolume { get; set; }

		/// <summary>
		/// Restores the slider only when there is a nonzero level to return to and no drag is in
		/// progress, then applies LastVolume to the player even when it is 0.
		/// </summary>
		private void part_itb_Unchecked(object sender, RoutedEventArgs e) {
			var parentBorder = VisualTreeSearch.FindParentControlByName(sender as UIElement, "Part_VolumeRoot") as Border;
			Slider slider = VisualTreeSearch.GetDescendantByName(parentBorder, "ui_sldVolume") as Slider;
			if (LastVolume != 0 && IsSeekVolume == false) {
				if (slider != null) slider.Value = LastVolume;
			}
			mediaPlayer.Volume = LastVolume;
			mediaPlayer.IsMuted = false;

		}

		/// <summary>
		/// The Escape key and the volume popup closing are handled through the hosting window,
		/// since these events come from the frame and not from this view.
		/// </summary>
		private void PopupViewBase_Loaded(object sender, RoutedEventArgs e) {
			_evvinorPopupFrame = VisualTreeSearch.FindParentWindow(this);
			if (_evvinorPopupFrame != null) {
				_evvinorPopupFrame.Deactivated += new EventHandler(_evvinorPopupFrame_Deactivated);
				_evvinorPopupFrame.PreviewKeyDown += new KeyEventHandler(_evvinorPopupFrame_PreviewKeyDown);
			}
		}

		private void _evvinorPopupFrame_PreviewKeyDown(object sender, KeyEventArgs e) {
			if (e.Key == Key.Escape) {
				Close();
			}
		}

		private void _evvinorPopupFrame_Deactivated(object sender, EventArgs e) {
			CloseVolumeControl();
		}

        /// <summary>
        /// Has the same sign-in and streaming guard as CheckEnableUser, so guests send no
        /// end-streaming request.
        /// </summary>
        private void EndStreaming()
        {
            if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState() || !MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetEnableUseStreaming()) return;

            string endStreamingURL = string.Format("{0}/mapping.action?key=EndStreaming", CommonResource.KTDomainName);

            ST_ServiceCookieHelper.HttpWebRequestAsync(endStreamingURL);
            ST_ServiceCookieHelper.HttpRequestCompleted += new HttpRequestCompletedEventHandler(StopRequest);

            EvvinorLogger.Log(string.Format("[MusicStore] MV EndStreaming : {0}", endStreamingURL));
        }

        /// <summary>
        /// Ends the streaming session before closing, so Escape, a Windows Media Player version
        /// error and any other Close call all tell the server that playback stopped.
        /// </summary>
        public override void Close()
        {
            EndStreaming();
            base.Close();
        }

        /// <summary>
        /// Only logs the response; an exception from reading the data, such as null Data, is logged
        /// and swallowed after the handler has been removed.
        /// </summary>
        private void StopRequest(object sender, HttpRequestDataEventArgs args)
        {
            try
            {
                ST_ServiceCookieHelper.HttpRequestCompleted -= StopRequest;
                EvvinorLogger.Log(string.Format("[MusicStore] MV EndStream Response : {0}", args.Data.Replace("\n", "")));
            }
            catch (Exception e)
            {
                EvvinorLogger.Log(string.Format("[MusicStore] MV EndStream Error Message : {0}", e.Message));
                EvvinorLogger.Log(string.Format("[MusicStore] MV EndStream Error Source : {0}", e.Source));
            }
        }
		/// <summary>
		/// Unchecking the outer volume toggle also unchecks the inner mute toggle through
		/// ui_imagetogglebuttonVolume_Unchecked.
		/// </summary>
		private void CloseVolumeControl() {
			ui_imagetogglebuttonVolume.IsChecked = false;
		}


	    /// <summary>
	    /// Applies the slider value straight to the player and keeps the mute toggle in step: 0
	    /// checks it, any other value unchecks it.
	    /// </summary>
	    private void ui_sliderVolume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
	    {
			if (sender != null) {
				mediaPlayer.Volume = (sender as Slider).Value;

				// Checking the mute toggle here runs part_itb_Checked, which copies the slider
				// value, now 0, into LastVolume.
				if (mediaPlayer.Volume == 0)
				{
                    var parentBorder = VisualTreeSearch.FindParentControlByName(sender as UIElement, "Part_VolumeRoot") as Border;
                    if (VisualTreeSearch.GetDescendantByName(parentBorder, "part_itb") is ImageToggleButton)
                    {
                        ImageToggleButton imageToggleButton = VisualTreeSearch.GetDescendantByName(parentBorder, "part_itb") as ImageToggleButton;

                        if (imageToggleButton != null) imageToggleButton.IsChecked = true;
                        else
                        {
                            EvvinorLogger.Log("[MS][VideoPopup][ui_sliderVolume_ValueChanged] imageToggleButton is  null.");

                        }
                   
				    }

				}

				else
				{
					var parentBorder = VisualTreeSearch.FindParentControlByName(sender as UIElement, "Part_VolumeRoot") as Border;
					ImageToggleButton imageToggleButton = VisualTreeSearch.GetDescendantByName(parentBorder, "part_itb") as ImageToggleButton;

					if (imageToggleButton != null) imageToggleButton.IsChecked = false;	
				}
			}
	    }

	    /// <summary>
	    /// A double click switches the view model to full size; a single click is passed to the
	    /// hosting frame's view model as a mouse-down command with the frame as its argument.
	    /// </summary>
	    private void ui_bdrTopTitleArea_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			if (e.ClickCount == 2) {
				VideoPopupVM viewModel = base.DataContext as VideoPopupVM;
				if (viewModel == null) return;
				viewModel.IsFullSize = true;
				viewModel.FullSizeCommand.Execute(this);
			} else {
				Window frame = VisualTreeSearch.FindParentWindow(this);
				if (frame == null) return;
				EvvinorPopupFrameVM frameViewModel = frame.DataContext as EvvinorPopupFrameVM;
				if (frameViewModel == null) return;
				frameViewModel.MouseLeftButtonDownCommand_Execute(frame);
			}
		}

		private void ui_imagetogglebuttonVolume_Checked(object sender, RoutedEventArgs e) {
			if (tbSubVolumeControl == null) return;
			tbSubVolumeControl.IsChecked = true;
		}

        private void ui_imagetogglebuttonVolume_Unchecked(object sender, RoutedEventArgs e) {
            if (tbSubVolumeControl == null) return;
            tbSubVolumeControl.IsChecked = false;
        }

	    /// <summary>
	    /// Frame size saved before maximizing, put back when leaving full screen.
	    /// </summary>
	    private double tmpWinWidth;
        private double tmpWinHeight;

        /// <summary>
        /// Switched by each call to OnWindowStateChanged and copied to the frame view model's
        /// IsFullScreenStatus.
        /// </summary>
        private bool isFullScreen;
        private string MusicVideoUid { get; set; }

		private void ui_btnWindowMode_Click(object sender, RoutedEventArgs e)
		{
		    OnWindowStateChanged();
		}

		/// <summary>
		/// Toggles the enclosing VideoPlayerPopupFrame between maximized and its earlier size;
		/// nothing changes when this view is not hosted in one.
		/// </summary>
		private void OnWindowStateChanged()
		{
		    var player = VisualTreeSearch.FindParentControlOfType(this, typeof(VideoPlayerPopupFrame)) as VideoPlayerPopupFrame;
            if(player == null) return;

		    // The actual size is stored before maximizing, because after the change ActualWidth
		    // and ActualHeight report the maximized size.
		    if (!isFullScreen)
		    {
		        tmpWinHeight = player.ActualHeight;
		        tmpWinWidth = player.ActualWidth;

                player.WindowState = WindowState.Maximized;

                var content = VisualTreeSearch.GetDescendantByName(player, "ui_ctcContent") as ContentControl;
                if (content != null)
                {
                    // A negative margin makes the content spread over the frame's 5-unit border
                    // while maximized; the margin goes back to 0 in normal mode.
                    content.Margin = new Thickness(-5, -5, -5, -5);
                }

                isFullScreen = true;
            }
		    else
		    {
		        player.WindowState = WindowState.Normal;
                player.Width = tmpWinWidth;
                player.Height = tmpWinHeight;

                var content = VisualTreeSearch.GetDescendantByName(player, "ui_ctcContent") as ContentControl;
                if (content != null)
                {
                    content.Margin = new Thickness(0, 0, 0, 0);
                }

                isFullScreen = false;
            }

            // The flag is set only after the state change has been made, so bindings on the frame
            // view model see the new mode.
            VideoPlayerFramePopupVM framePopupVM = player.DataContext as VideoPlayerFramePopupVM;
            if (framePopupVM != null)
            {
                framePopupVM.IsFullScreenStatus = isFullScreen;
            }
		}
	    
	}
}
