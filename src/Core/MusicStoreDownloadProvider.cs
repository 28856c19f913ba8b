/*
 * Downloads bought songs and music videos to the local download folders and reports each file that
 * finishes. Download walks the given items: songs and videos each start one asynchronous WebClient
 * download, and an album first asks the store for its song list and then runs Download again on
 * those songs. DownloadFile cleans the file name, starts the transfer and, in its completion
 * callback, disposes the client and either deletes the partial file and logs the error or raises
 * DownloadCompleted. Several downloads can run at once and may finish in any order.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Interfaces;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.MusicStore.Core
{
    /// <summary>
    /// 구매한 곡과 뮤직비디오를 내려받는 다운로드 제공자.
    /// Downloads each bought song into the music download folder and each music video into the video
    /// download folder (MusicStoreManager.GetDownloadMusicFolderPath / GetDownloadVideoFolderPath) from
    /// {KTDomainName}/download/song/{uid}.mp3 and /download/video/{uid}.mp4, and raises DownloadCompleted
    /// with the path of each finished file. An album stands for its songs.
    /// </summary>
    public class MusicStoreDownloadProvider : IDownloadProvider
    {
        public event Action<IDownloadProvider, string> DownloadCompleted;

        /// <summary>
        /// Starts the download of the bought items (Song, MusicVideo, Album).
        /// </summary>
        public void Download(IEnumerable items)
        {
            // Items of any other type are skipped without notice.
            foreach (object item in items)
            {
                if (item is Song)
                {
                    Song song = item as Song;
                    DownloadFile("song/" + song.SongUid + ".mp3", MusicStoreManager.Instance.GetDownloadMusicFolderPath(), song.ArtistName + " - " + song.SongTitle + ".mp3");
                }
                else if (item is MusicVideo)
                {
                    MusicVideo video = item as MusicVideo;
                    DownloadFile("video/" + video.MusicVideoUid + ".mp4", MusicStoreManager.Instance.GetDownloadVideoFolderPath(), video.ArtistName + " - " + video.MusicVideoTitle + ".mp4");
                }
                else if (item is Album)
                {
                    // An album's songs start only after the song-list answer arrives. An error
                    // model, or a list with no songs, downloads nothing and reports nothing.
                    MusicStoreManager.Instance.RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailIncludeSongList, item as Album), args =>
                    {
                        SongList songs = args.Model as SongList;
                        if (songs != null && songs.Songs != null)
                        {
                            Download(songs.Songs);
                        }
                    });
                }
            }
        }

        private void DownloadFile(string file, string folder, string fileName)
        {
            // Characters not allowed in file names are replaced one by one; for example "AC/DC -
            // Thunder.mp3" becomes "AC_DC - Thunder.mp3". Two items with the same artist and title
            // get the same path.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(c, '_');
            }
            // Creating the folder does nothing when it already exists, so this runs safely before
            // every download.
            Directory.CreateDirectory(folder);
            string filePath = Path.Combine(folder, fileName);

            WebClient client = new WebClient();
            client.DownloadFileCompleted += (sender, e) =>
            {
                // The client is disposed first, so it is released on both the error path and the
                // success path.
                client.Dispose();
                if (e.Error != null)
                {
                    // The partly written file is removed, so a failed download leaves nothing
                    // behind and no DownloadCompleted is raised for it.
                    File.Delete(filePath);
                    MusicStoreManager.Instance.Plugin.EvvinorLogger.Log("[MusicStoreDownloadProvider] " + file + " : " + e.Error.Message);
                    return;
                }

                // The handler is copied into a local before the null check, so a handler removed
                // between the check and the call is not invoked as null.
                Action<IDownloadProvider, string> handler = DownloadCompleted;
                if (handler != null)
                {
                    handler(this, filePath);
                }
            };
            client.DownloadFileAsync(new Uri(CommonResource.KTDomainName + "/download/" + file), filePath);
        }
    }
}
