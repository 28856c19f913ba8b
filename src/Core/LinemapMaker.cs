/*
 * Builds the Linemap (breadcrumb) trail shown after moving from oldVM to newVM. On the first
 * navigation, when there is no old view, the trail is just the new view's name. Otherwise the new
 * view's type picks the entries: a text item for most views, the old view's name for some list
 * views, and for genre pages a link item for the category followed by the subcategory text. The
 * genre case also clears the subcategory in the shared CurrentCategory state. Types without a
 * case, such as StoreMainView, give an empty trail.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;

namespace Evvinor.Plugin.MusicStore.Core
{
	using ViewModels;
	using Evvinor.Plugin.MusicStore.Models;

	public class LinemapMaker
	{
		public static ObservableCollection<ILinemapItem> CreateLinemap(INavigatableVM oldVM, INavigatableVM newVM, INavigationParam param)
		{
		    ObservableCollection<ILinemapItem> rslt = new ObservableCollection<ILinemapItem>();
			rslt.Clear();
           
			// newVM is dereferenced in every path, so it must never be null.
			if (oldVM == null)
			{
                rslt.Add(new LinemapTextItemVM(newVM.ViewName));
                return rslt;
			}

            MusicStoreViewTypes type = (MusicStoreViewTypes)newVM.ViewType;
			switch (type)
			{
				case MusicStoreViewTypes.AlbumThumbnailView:
                case MusicStoreViewTypes.AlbumDetailView:
                    rslt.Add(new LinemapTextItemVM(newVM.ViewName));
					break;

				case MusicStoreViewTypes.AlbumListView:
                // Coming from StoreMainView, the trail shows the new view's name. From any other
                // view it keeps the old view's name, so moving from TrackListView to AlbumListView
                // shows TrackListView's name.
                case MusicStoreViewTypes.VideoThumbnailView:
			        {
                        if ((MusicStoreViewTypes)oldVM.ViewType == MusicStoreViewTypes.StoreMainView)
                        {
                            rslt.Add(new LinemapTextItemVM(newVM.ViewName));
                        }
                        else
                        {
                            rslt.Add(new LinemapTextItemVM(oldVM.ViewName));
                        }
			        }
					break;

                case MusicStoreViewTypes.GenreMainView:
                        {
                            // Copies the shared CurrentCategory into a separate StoreLib
                            // CurrentCategory object, which the link item carries as its sender.
                            Evvinor.Plugin.StoreLib.Models.CurrentCategory sender = new Evvinor.Plugin.StoreLib.Models.CurrentCategory
                                              {
                                                  CategoryID =
                                                      Models.CommonResource.CurrentCategory.CategoryID, 
                                                  CategoryName = Models.CommonResource.CurrentCategory.CategoryName,
                                                  SubCategoryID = Models.CommonResource.CurrentCategory.SubCategoryID,
                                                  SubCategoryName = Models.CommonResource.CurrentCategory.SubCategoryName
                                              };
                            // The subcategory name is saved before both copies are cleared below,
                            // so it can still be shown as the last crumb.
                            string beforeSubCategoryName = sender.SubCategoryName;
                            // With no subcategory set, the trail is a single text item holding the
                            // category name.
                            if (String.IsNullOrEmpty(Models.CommonResource.CurrentCategory.SubCategoryID))
                            {
                                rslt.Add(new LinemapTextItemVM(sender.CategoryName));                                
                            }
                            else
                            {
                                // This clears the subcategory on both the copy and the shared
                                // state. The item's sender then describes only the top-level
                                // category, and a later GenreMainView call takes the
                                // no-subcategory branch.
                                sender.SubCategoryID = Models.CommonResource.CurrentCategory.SubCategoryID = string.Empty;
                                sender.SubCategoryName = Models.CommonResource.CurrentCategory.SubCategoryName = string.Empty;

                                // Without a param, the link item gets null as its data request
                                // type.
                                if (param == null)
                                {
                                    rslt.Add(new LinemapItemVM(MusicStoreViewTypes.GenreMainView, sender.CategoryName, null, sender));
                                }
                                else
                                {
                                    rslt.Add(new LinemapItemVM(MusicStoreViewTypes.GenreMainView, sender.CategoryName,
                                                               param.DataRequestType, sender));
                                }
                                
                                // For a category named Pop with subcategory Dance, the trail is a
                                // Pop link followed by the text Dance. If the saved name was
                                // empty, only the link remains.
                                if(!String.IsNullOrEmpty(beforeSubCategoryName)) rslt.Add(new LinemapTextItemVM(beforeSubCategoryName));
                            }
                        }
                       
                    break;

				// Every view listed here shows only its own name, regardless of where the
				// navigation came from.
				case MusicStoreViewTypes.EventView:
				case MusicStoreViewTypes.MusicMainView:
				case MusicStoreViewTypes.TrackListView:
				case MusicStoreViewTypes.ArtistDetailView:
				case MusicStoreViewTypes.VideoMainView:
				case MusicStoreViewTypes.VideoDetailView:
				case MusicStoreViewTypes.SearchResultView:
				case MusicStoreViewTypes.SearchResultAlbumThumbnailView:
				case MusicStoreViewTypes.SearchResultTrackListView:
				case MusicStoreViewTypes.SearchResultVideoThumbnailView:
				case MusicStoreViewTypes.SearchResultArtistView:
				case MusicStoreViewTypes.PhoneListView:
				case MusicStoreViewTypes.FaqListView:
                case MusicStoreViewTypes.FaqDetailView:
				case MusicStoreViewTypes.NoticeListView:
                case MusicStoreViewTypes.NoticeDetailView:
				case MusicStoreViewTypes.DeviceInfoView:
				case MusicStoreViewTypes.PcInfoView:
				case MusicStoreViewTypes.PolicyView:
				case MusicStoreViewTypes.MyAccountView:
				case MusicStoreViewTypes.MyDownloadView:
				case MusicStoreViewTypes.WishListView:
				case MusicStoreViewTypes.StreamingPlaylistView:
				case MusicStoreViewTypes.BuyMusicPlaylistView:
                    rslt.Add(new LinemapTextItemVM(newVM.ViewName));
					break;
			}

			return rslt;
		}
	}
}
