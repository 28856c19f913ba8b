using System;
using System.Linq;
using System.Threading;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.StoreLib.Navigation;
using Xunit;

namespace MusicStore.Tests
{
    /// <summary>
    /// The event (promotion) screen through its view model's own requests to the store stand-in.
    /// </summary>
    [Collection("store")]
    public class EventTests
    {
        public EventTests(StoreFixture store)
        {
        }

        /// <summary>
        /// Opened on a promotion album, the event screen keeps the event, its album and its songs.
        /// </summary>
        [Fact]
        public void EventScreenKeepsTheEventItsAlbumAndItsSongs()
        {
            EventVM promotion = new EventVM(new NavigationParam(MusicStoreViewTypes.EventView, new Album { AlbumUid = "2004" }));

            DateTime end = DateTime.Now.AddSeconds(20);
            while (promotion.PromotionD_EventInfo == null || promotion.PromotionD_AlbumInfo == null || promotion.PromotionD_SongList == null)
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(20);
            }
            Assert.Equal("Night Drive", promotion.PromotionD_EventInfo.AlbumTitle);
            Assert.Equal("2004", promotion.PromotionD_AlbumInfo.Albums.Single().AlbumUid);
            Assert.Equal(new[] { "Night Drive", "Tunnel Vision", "Exit 9" }, promotion.PromotionD_SongList.Songs.Select(s => s.SongTitle));
        }
    }
}
