/*
 * Turns a navigation request into the view model for the requested store screen. The param's
 * StoreViewType is cast to MusicStoreViewTypes and switched on, and the same param is passed to
 * the new view model's constructor, so each screen reads its inputs from it. A null param is
 * logged through the plugin host logger and yields null, as does any view type without a case.
 * CreateVM is virtual, so a derived provider can add or replace screens.
 */
using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
namespace Evvinor.Plugin.MusicStore.Core
{
	public class MusicStoreNavigationBase: INavigationProvider
	{
		public virtual INavigatableVM CreateVM(INavigationParam navigationParam)
		{
		    // The guard has to come before the switch, because reading StoreViewType from a null
		    // param would throw.
		    if (navigationParam == null)
		    {
		        MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[CreateVM] navigationParam is null");
		        return null;
		    }

            switch ((MusicStoreViewTypes)navigationParam.StoreViewType)
            { 
                case MusicStoreViewTypes.StoreMainView:
                    return new MainViewVM(navigationParam);

                case MusicStoreViewTypes.EventView:             // Event 영역
                    return new EventVM(navigationParam);

                // MusicMainView and GenreMainView both build a SubMainVM; the param that carries
                // the view type is what differs between the two.
                case MusicStoreViewTypes.MusicMainView:
                    return new SubMainVM(navigationParam);

                case MusicStoreViewTypes.GenreMainView:
                    return new SubMainVM(navigationParam);

                case MusicStoreViewTypes.VideoMainView:         // Video Browse 영역
                    return new VideoMainVM(navigationParam);

                case MusicStoreViewTypes.AlbumThumbnailView:
                    return new AlbumThumbnailVM(navigationParam);

                case MusicStoreViewTypes.AlbumListView:
                    return new AlbumListVM(navigationParam);

                case MusicStoreViewTypes.TrackListView:
                    return new TrackListVM(navigationParam);

                case MusicStoreViewTypes.VideoThumbnailView:
                    return new VideoThumbnailVM(navigationParam);

                case MusicStoreViewTypes.VideoDetailView:
                    return new VideoDetailVM(navigationParam);

                case MusicStoreViewTypes.PhoneListView:
                    return new PhoneListVM(navigationParam);

                case MusicStoreViewTypes.AlbumDetailView:
                    return new AlbumDetailVM(navigationParam);

                case MusicStoreViewTypes.ArtistDetailView:
                    return new ArtistDetailVM(navigationParam);

                case MusicStoreViewTypes.SearchResultView:
                    return new SearchResultVM(navigationParam);

                case MusicStoreViewTypes.SearchResultAlbumThumbnailView:
                    return new SearchResultAlbumThumbnailVM(navigationParam);

                case MusicStoreViewTypes.SearchResultTrackListView:
                    return new SearchResultTrackListVM(navigationParam);

                case MusicStoreViewTypes.SearchResultVideoThumbnailView:
                    return new SearchResultVideoThumbnailVM(navigationParam);

                case MusicStoreViewTypes.SearchResultArtistView:
                    return new SearchResultArtistVM(navigationParam);

                case MusicStoreViewTypes.FaqListView:
                    return new FaqListVM(navigationParam);

                case MusicStoreViewTypes.NoticeListView:
                    return new NoticeListVM(navigationParam);

                case MusicStoreViewTypes.PolicyView:
                    return new PolicyVM(navigationParam);

                case MusicStoreViewTypes.MyAccountView:
                    return new MyAccountVM(navigationParam);

                case MusicStoreViewTypes.MyDownloadView:
                    return new MyDownloadVM(navigationParam);

                case MusicStoreViewTypes.WishListView:
                    return new WishListVM(navigationParam);

                case MusicStoreViewTypes.StreamingPlaylistView:
                    return new StreamingPlaylistVM(navigationParam);

                case MusicStoreViewTypes.BuyMusicPlaylistView:
                    return new BuyMusicPlaylistVM(navigationParam);

                // This is the only screen built for a failed store load, and it is reached like
                // any other view type.
                case MusicStoreViewTypes.FailToLoadStoreMainView:
                    return new FailToLoadStoreMainVM(navigationParam);

                // Types with no case here return null. These include FaqDetailView,
                // NoticeDetailView, DeviceInfoView and PcInfoView, which LinemapMaker does handle.
                default:
                    return null;
            }
		}
	}
}
