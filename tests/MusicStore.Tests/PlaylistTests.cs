/*
 * Checks custom and purchased playlist storage by calling MusicStoreDBManager and reading the
 * tables back, either through the same manager or through raw queries on the host's CoreDBManager.
 * Every playlist and file name carries a fresh GUID, so tests sharing the one fixture database
 * never meet each other's rows. AddPurchasedFile copies the download handler's steps: write a
 * file, register it in the host's music library, make sure the purchased list exists, then add the
 * path. PurchasedSongs reads that list the way the purchased screen does, so a change to the Music
 * row, such as its licence flag, shows up in the songs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Evvinor.Interface.Database;
using Evvinor.Interface.Framework;
using Evvinor.Interface.Multimedia;
using Evvinor.Locale.Resources;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.ViewModels;
using Xunit;

namespace MusicStore.Tests
{
    /// <summary>
    /// The playlists in the host's database through the plug-in's MusicStoreDBManager, built as
    /// MusicStorePlaylistManager builds it (that manager itself can't load under Mono: it has a
    /// ContextMenu field), with the calls the manager makes for each job.
    /// </summary>
    [Collection("store")]
    public class PlaylistTests
    {
        private readonly StoreFixture _store;
        /// <summary>
        /// Wraps the host's CoreDBManager, so the raw queries in the helpers read the same tables
        /// this manager writes.
        /// </summary>
        private readonly MusicStoreDBManager _db;

        public PlaylistTests(StoreFixture store)
        {
            _store = store;
            // xUnit builds a new class instance for each test, so each test gets its own wrapper
            // over the one shared database.
            _db = new MusicStoreDBManager(store.Host.CoreDBManager);
        }

        [Fact]
        public void StreamingPlaylistRowsFollowCreateAddRenameAndDelete()
        {
            string purchased = AddPurchasedFile();
            string name = "Playlist " + Guid.NewGuid().ToString("N");
            string renamed = name + " (2)";
            // Only names the target for AddToPlaylist; the playlist row itself comes from
            // AddPlaylist with the same name and CUSTOM type.
            var playlist = new PluginPlaylist(name, EPlaylistType.CUSTOM);

            Assert.True(_db.AddPlaylist(new PlaylistProperty(name, EContentsType.MUSIC, EPlaylistType.CUSTOM)));
            Assert.True(_db.AddToPlaylist(playlist, new Song { SongUid = "S1" }));
            Assert.True(_db.AddToPlaylist(playlist, new Song { SongUid = "S2" }));
            // A second add of S1 returns false, so a song appears once per playlist and the list
            // stays S1, S2.
            Assert.False(_db.AddToPlaylist(playlist, new Song { SongUid = "S1" }));
            // SongUids sorts the ids, so the comparison doesn't depend on the order the table
            // returns rows.
            Assert.Equal(new[] { "S1", "S2" }, SongUids(name));

            Assert.True(_db.RenamePlaylist(name, renamed));
            // Asking for both names and getting only the new one shows the row was renamed, not
            // copied.
            Assert.Equal(new[] { renamed }, PlaylistNames(name, renamed));
            Assert.Equal(new[] { "S1", "S2" }, SongUids(renamed));
            // The items moved with the playlist: nothing is left under the old name.
            Assert.Empty(SongUids(name));

            // a name another playlist holds is refused, and both playlists keep theirs
            string other = name + " other";
            Assert.True(_db.AddPlaylist(new PlaylistProperty(other, EContentsType.MUSIC, EPlaylistType.CUSTOM)));
            // Renaming onto a name a second custom playlist already holds returns false and
            // changes neither row.
            Assert.False(_db.RenamePlaylist(renamed, other));
            Assert.Equal(new[] { renamed, other }, PlaylistNames(renamed, other));
            Assert.Equal(new[] { "S1", "S2" }, SongUids(renamed));
            Assert.True(_db.DeletePlaylist(new PlaylistProperty(other, EContentsType.MUSIC, EPlaylistType.CUSTOM)));

            // DeletePlaylistCore: the items, then the playlist; the purchased list keeps its rows.
            Assert.Equal(2, _db.DeletePlaylistItems(renamed, EPlaylistType.CUSTOM));
            // The playlist is deleted after DeletePlaylistItems has removed and counted its two
            // rows, S1 and S2.
            Assert.True(_db.DeletePlaylist(new PlaylistProperty(renamed, EContentsType.MUSIC, EPlaylistType.CUSTOM)));
            Assert.Empty(PlaylistNames(name, renamed));
            Assert.Empty(SongUids(renamed));
            // Deleting custom playlist rows leaves the BUY_LIST entry added at the start of the
            // test in place.
            Assert.Contains(purchased, PurchasedPaths());
        }

        [Fact]
        public void PurchasedFileIsListedThroughTheJoinAndAnUnreadableLicenceCountsAsExpired()
        {
            string file = AddPurchasedFile();

            // Single fails on zero or on duplicate matches; for purchased items StreamingUrl holds
            // the file path.
            Song song = PurchasedSongs().Single(s => s.StreamingUrl == file);
            // The title is the file name without its extension, so "bought-<guid>.mp3" gives
            // "bought-<guid>".
            Assert.Equal(Path.GetFileNameWithoutExtension(file), song.SongTitle);
            Assert.False(song.IsLicenseExpired);

            DataTable music = _store.Host.CoreDBManager.GetTable("Music");
            DataRow row = music.Rows.Cast<DataRow>().Single(r => (string)r["FilePath"] == file);
            // Text that isn't a boolean in the licence column; the next assertion shows the song
            // list then reports the licence as expired.
            row["IsLicenseExpired"] = "unknown";
            Assert.True(_store.Host.CoreDBManager.UpdateTable("Music", row));
            Assert.True(PurchasedSongs().Single(s => s.StreamingUrl == file).IsLicenseExpired);

            // the purchased row's path changes in the purchased list
            string moved = file + ".moved";
            // SetDataRowValue finds the purchased row by its old path and writes the new one.
            _db.SetDataRowValue(file, "FilePath", moved);
            string[] rows = _store.Host.CoreDBManager.GetQueryTable("select FilePath from PurchasedPlaylistItems", "purchased").Rows.Cast<DataRow>().Select(r => (string)r["FilePath"]).ToArray();
            Assert.Contains(moved, rows);
            // The old path is gone, so the row was changed in place rather than joined by a second
            // row.
            Assert.DoesNotContain(file, rows);
        }

        /// <summary>What the DownloadCompleted handler does with a finished mp3.</summary>
        private string AddPurchasedFile()
        {
            // A unique name inside the fixture's data folder, removed along with the folder's
            // other files by nothing here.
            string file = Path.Combine(_store.DataFolder, "bought-" + Guid.NewGuid().ToString("N") + ".mp3");
            File.WriteAllBytes(file, new byte[16]);
            // The library row must exist first: the purchased list shows its items together with
            // their Music table row.
            Assert.True(_store.Host.MusicDB.AddItem(file));
            // The result is ignored because the purchased playlist may already exist from an
            // earlier call; this only makes sure it is there.
            _db.AddPlaylist(new PlaylistProperty(Res.MNU_PurchasedPlaylist, EContentsType.MUSIC, EPlaylistType.BUY_LIST));
            Assert.True(_db.AddToPurchasedPlaylist(file));
            return file;
        }

        /// <summary>
        /// Sorted song ids of a custom playlist; an empty array when the name has no item rows.
        /// </summary>
        private string[] SongUids(string playlistName)
        {
            return _db.GetPlaylistItemsTable(playlistName, EPlaylistType.CUSTOM).Rows.Cast<DataRow>()
                .Select(r => (string)r["SongUid"]).OrderBy(u => u).ToArray();
        }

        private string[] PlaylistNames(params string[] names)
        {
            // PlaylistType comes back as a 64-bit integer, hence the long casts; names are
            // returned in table order.
            return _store.Host.CoreDBManager.GetQueryTable("select PlaylistName, PlaylistType from StreamPlaylistProperty", "names").Rows.Cast<DataRow>()
                .Where(r => names.Contains((string)r["PlaylistName"]) && (long)r["PlaylistType"] == (long)EPlaylistType.CUSTOM)
                .Select(r => (string)r["PlaylistName"]).ToArray();
        }

        private string[] PurchasedPaths()
        {
            // A null name with BUY_LIST selects the single purchased list.
            return _db.GetPlaylistItemsTable(null, EPlaylistType.BUY_LIST).Rows.Cast<DataRow>().Select(r => (string)r["FilePath"]).ToArray();
        }

        /// <summary>
        /// The purchased playlist screen's list (BuyMusicPlaylistVM.GetPurchasedItems) of the join. The view
        /// model's constructor can't run under Mono (it asks for the playlist manager), so its list is built
        /// on an uncreated instance.
        /// </summary>
        private List<Song> PurchasedSongs()
        {
            // No constructor runs and every field keeps its default, so GetPurchasedItems works
            // only from the table passed to it.
            object vm = FormatterServices.GetUninitializedObject(typeof(BuyMusicPlaylistVM));
            // A private instance method looked up by name; if it isn't found, list is null and
            // Invoke below throws.
            MethodInfo list = typeof(BuyMusicPlaylistVM).GetMethod("GetPurchasedItems", BindingFlags.Instance | BindingFlags.NonPublic);
            return (List<Song>)list.Invoke(vm, new object[] { _db.GetPlaylistItemsTable(null, EPlaylistType.BUY_LIST) });
        }
    }
}
