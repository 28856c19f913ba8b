/*
 * Shows a titled list of artist thumbnails and can post a chosen artist to social networks. The
 * base constructor starts the request. OnModelLoaded turns an error reply into the failure event,
 * and turns an artist list reply into the ArtistList property plus a completed event carrying the
 * parsed total. The Facebook and Twitter handlers each run the base handler first and then post
 * through the same PostSNSMessage helper, so both networks get the same link and text.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using System.Windows.Input;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.Plugin.StoreLib;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Artist Thumbnail List
    /// </summary>
    public class ArtistThumbnailListControlVM : ThumbnailListControlVMBase
    {
        #region Fields
        private ArtistList _artistList;
        #endregion

        #region Constructor
        public ArtistThumbnailListControlVM(string title, DataRequestTypes dataRequestType, ICommand command)
            : base(title, dataRequestType, command)
        {
        }

        public ArtistThumbnailListControlVM(string title, DataRequestTypes dataRequestType, ICommand command, IContentsStoreModel model)
            : base(title, dataRequestType, command, model)
        {
        }
        #endregion

          #region Properties
        public ArtistList ArtistList
        {
            get { return _artistList; }
            set
            {
                _artistList = value;
                OnPropertyChanged("ArtistList");
            }
        }
        #endregion

        #region Command
        protected override void OnPostMsgToFacebookCommand(object param)
        {
            base.OnPostMsgToFacebookCommand(param);
            PostSNSMessage(param);
        }

        protected override void OnPostMsgToTwitterCommand(object param)
        {
            base.OnPostMsgToTwitterCommand(param);
            PostSNSMessage(param);
        }
        #endregion

        #region OnModelLoaded

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            if (args.Model is StoreLib.Models.Error)
            {
                OnFailToLoadModel();
                return;
            }

            if (args.Model is ArtistList)
            {
                ArtistList = args.Model as ArtistList;

                // int.Parse throws if TotalCount is null or not numeric, and then no completed
                // event is raised for this reply.
                OnModelLoadedCompleted(new ModelLoadedCountEventArgs(int.Parse(ArtistList.TotalCount)));
            }
        }
        #endregion

        /// <summary>
        /// Posts only when an SNS service is present and the parameter is an Artist; other
        /// parameters are ignored without a log. The link is the configured artist base URL with
        /// the artist id appended, so a base ending in "artist/" and id 42 gives "artist/42", and
        /// the artist name is the message text.
        /// </summary>
        private void PostSNSMessage(object param)
        {
            if (SNSService == null)
                return;

            if (param is Artist)
            {
                var artist = param as Artist;
                SNSService.Post(CommonResource.StoreSetting.SNSArtistBaseURL + artist.ArtistUid, artist.ArtistName);
            }
        }
    }
}
