/*
 * Each test puts its own popup provider and a fresh, not yet created download folder on the shared
 * MusicStoreManager in the constructor, and Dispose puts the earlier ones back, so tests in the
 * store collection see no one else's choices. A download popup view model is built straight from a
 * PopupParam holding the goods; its BuyCommand asks the popup provider for the payment page, and
 * only when that page answers true does the download provider fetch the song, write it into the
 * music folder and raise DownloadCompleted. Song fetches an album's songs through the fixture and
 * keeps the one asked for. The wish-list test signs in and adds songs first, then removes them and
 * signs out in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.StoreLib.Interfaces;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Popup;
using Xunit;

namespace MusicStore.Tests
{
    /// <summary>
    /// Buying and downloading through the download popup's view model, the plug-in's download provider and the
    /// store stand-in, and the country popup's list. The popup provider returns WPF views and can't be made under
    /// Mono, so a provider of the tests' own answers the payment page (the web browser popup): unpaid, as the
    /// billing stand-in leaves every purchase, or paid. The holdback check of MusicStoreVMBase answers on the WPF
    /// dispatcher (Application.Current) and can't run here; the download popup's own check for the wish list can.
    /// </summary>
    [Collection("store")]
    public class PurchaseTests : IDisposable
    {
        private readonly StoreFixture _store;
        private readonly PaymentPopupProvider _payment = new PaymentPopupProvider();
        /// <summary>
        /// The provider and folder in place before the test, restored in Dispose.
        /// </summary>
        private readonly IPopupProvider _oldPopupProvider;
        private readonly string _oldMusicFolder;
        /// <summary>
        /// Unique for each test, so a folder existing afterwards can only come from this test's
        /// purchase.
        /// </summary>
        private readonly string _musicFolder;

        public PurchaseTests(StoreFixture store)
        {
            _store = store;
            _oldPopupProvider = MusicStoreManager.Instance.CPInfo.GetPopupProvider();
            MusicStoreManager.Instance.CPInfo.SetPopupProvider(_payment);
            // Read before being replaced so Dispose can restore it.
            _oldMusicFolder = MusicStoreManager.Instance.GetDownloadMusicFolderPath();
            _musicFolder = Path.Combine(store.DataFolder, "Music " + Guid.NewGuid().ToString("N"));
            // Setting the path doesn't create the folder: the unpaid test finds it still missing.
            MusicStoreManager.Instance.SetDownloadMusicFolderPath(_musicFolder);
        }

        public void Dispose()
        {
            MusicStoreManager.Instance.CPInfo.SetPopupProvider(_oldPopupProvider);
            MusicStoreManager.Instance.SetDownloadMusicFolderPath(_oldMusicFolder);
        }

        [Fact]
        public void BuyingUnpaidOpensThePaymentPageAndDownloadsNothing()
        {
            DownloadPopupVM popup = NewDownloadPopup(new DownloadGoods { DownloadList = Song("2001", "30011"), MyComputerDirectDragDownload = "NoDirectDrag" }, null);
            // The single song in the goods prices the whole order at 990.
            Assert.Equal(990, popup.TotalPrice);

            popup.BuyCommand.Execute(null);

            // Exactly one popup was asked for, and it was the payment page.
            IPopupParam payment = Assert.Single(_payment.Asked);
            Assert.Equal(MusicStorePopupTypes.WebBrowser, payment.PopupType);
            Assert.StartsWith(CommonResource.KTDomainName + "/payment", ((SingleStringModel)payment.Model).Content);
            // With the payment page answering false the popup gets no result and nothing is
            // written.
            Assert.Null(popup.PopupResult);
            Assert.False(Directory.Exists(_musicFolder));
        }

        [Fact]
        public void BuyingPaidDownloadsTheSongIntoTheMusicFolderAndRaisesDownloadCompleted()
        {
            // From here PaymentPopupProvider answers true for the payment page.
            _payment.Paid = true;
            IDownloadProvider downloads = MusicStoreManager.Instance.CPInfo.GetDownloadProvider();
            string downloaded = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                // Runs on whichever thread raises the event; the event wait below carries the path
                // back to the test thread.
                Action<IDownloadProvider, string> completed = (sender, path) => { downloaded = path; done.Set(); };
                // Subscribed before BuyCommand runs so a fast completion can't be missed.
                downloads.DownloadCompleted += completed;
                try
                {
                    DownloadPopupVM popup = NewDownloadPopup(new DownloadGoods { DownloadList = Song("2001", "30011"), MyComputerDirectDragDownload = "NoDirectDrag" }, null);
                    popup.BuyCommand.Execute(null);

                    // The popup reports success as soon as payment is done, while the download
                    // finishes later, hence the wait.
                    Assert.True(popup.PopupResult);
                    Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "no DownloadCompleted");
                }
                finally
                {
                    // In finally so the shared provider never keeps this handler into later tests.
                    downloads.DownloadCompleted -= completed;
                }
            }

            // The file lands directly in the folder set in the constructor, with a name ending
            // "Quiet Rooms.mp3".
            Assert.Equal(_musicFolder, Path.GetDirectoryName(downloaded));
            Assert.EndsWith("Quiet Rooms.mp3", downloaded);
            // The served contents name song 30011, so the file holds what the server sent for that
            // song.
            Assert.Contains("30011", File.ReadAllText(downloaded));
        }

        [Fact]
        public void BuyingTheWholeWishListLeavesTheHeldBackSongOut()
        {
            // Two songs of album 2006, combined into one list so they are added and removed
            // together.
            SongList wished = new SongList { Songs = Song("2006", "30061").Songs.Concat(Song("2006", "30062").Songs).ToList() };
            // Wish-list requests need a signed-in user.
            Assert.True(MusicStoreManager.Instance.CPInfo.GetSignInProvider().Login("tester", "secret1"));
            try
            {
                // ResultCode "1" means the server accepted both songs.
                Assert.Equal("1", ((Result)_store.Request(DataRequestTypes.WishList_AddContents, wished)).ResultCode);

                // With no DownloadList and the song wish-list type as parameter, the popup loads
                // the whole wish list itself; IsItemsLoading turns false when that load ends.
                DownloadPopupVM popup = NewDownloadPopup(new DownloadGoods { DownloadList = null, MyComputerDirectDragDownload = "NoDirectDrag" }, WishListType.SongType);
                Assert.True(SpinWait.SpinUntil(() => !popup.IsItemsLoading, TimeSpan.FromSeconds(20)), "the wish list did not load");

                List<string> uids = popup.DownloadItems.Cast<Song>().Select(song => song.SongUid).ToList();
                Assert.Contains("30061", uids);
                // 30062 was added to the wish list but is not offered for purchase.
                Assert.DoesNotContain("30062", uids);
            }
            finally
            {
                // Cleanup runs even when an assertion fails, so the shared account's wish list and
                // sign-in state go back to how they were.
                _store.Request(DataRequestTypes.WishList_DeleteContents, wished);
                MusicStoreManager.Instance.CPInfo.GetSignInProvider().Logout(string.Empty);
            }
        }

        [Fact]
        public void TheCountryPopupLoadsTheCountryListAndTakesTheChoice()
        {
            CurrentStorePopupVM popup = new CurrentStorePopupVM("Store country", true, false, true);
            // The country list loads in the background; CountryCode stays null until it arrives.
            Assert.True(SpinWait.SpinUntil(() => popup.CountryCode != null, TimeSpan.FromSeconds(20)), "no country list");
            // KR is the country chosen before the user picks one.
            Assert.Equal("KR", popup.CountryCode);
            Assert.Equal(new[] { "Asia", "Europe", "North America" }, popup.ContinentList.Continents.Select(c => c.ContinentName).ToArray());

            Country germany = popup.ContinentList.Continents.SelectMany(c => c.CountryList.Countrys).Single(c => c.CountryCode == "DE");
            // Picking Germany closes the popup with a result and moves the continent selection to
            // its continent.
            popup.NationSelectedCommand.Execute(germany);

            Assert.True(popup.PopupResult);
            Assert.Equal("DE", popup.CountryCode);
            // Index 1 is Europe in the Asia, Europe, North America order checked above.
            Assert.Equal(1, popup.ContinentSelectedIndex);
        }

        private static DownloadPopupVM NewDownloadPopup(DownloadGoods goods, object param)
        {
            // The goods go in as the model and param as the extra argument: null for a list of
            // goods, or a wish-list type.
            return new DownloadPopupVM("Download", true, false, true, new PopupParam(MusicStorePopupTypes.Download, goods, param));
        }

        /// <summary>The song as the store lists it (album songs).</summary>
        private SongList Song(string albumUid, string songUid)
        {
            // Every song of the album; the filter below keeps the one with songUid, or none when
            // the id doesn't match.
            SongList songs = (SongList)_store.Request(DataRequestTypes.AlbumDetailIncludeSongList, new Album { AlbumUid = albumUid });
            return new SongList { Songs = songs.Songs.Where(song => song.SongUid == songUid).ToList() };
        }

        /// <summary>Answers the payment page (the web browser popup) as paid or unpaid; every other popup false.</summary>
        private class PaymentPopupProvider : IPopupProvider
        {
            /// <summary>
            /// Every popup request in the order it was made, including those answered false.
            /// </summary>
            public readonly List<IPopupParam> Asked = new List<IPopupParam>();

            public bool Paid { get; set; }

            public bool Popup(IPopupParam popupParam)
            {
                Asked.Add(popupParam);
                // Equals is called on the constant, so a null PopupType gives false instead of
                // throwing.
                return MusicStorePopupTypes.WebBrowser.Equals(popupParam.PopupType) && Paid;
            }
        }
    }
}
