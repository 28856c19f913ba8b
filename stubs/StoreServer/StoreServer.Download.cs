// Stand-in for the store's download and billing pages: a small generated file per bought song or music video, and a payment page that never completes (unpaid).
using System.IO;
using System.Net;
using System.Text;

namespace StoreServer
{
    public partial class StoreServer
    {
        /// <summary>
        /// /download/song/{uid}.mp3 and /download/video/{uid}.mp4: a small file made for the song or music
        /// video (404 for an unknown uid). /payment: the billing page, which only says that billing is not
        /// available here, so it never reaches the payment gateway's completion address.
        /// </summary>
        private byte[] Purchase(string path, HttpListenerResponse response)
        {
            if (path == "/payment")
            {
                response.ContentType = "text/html; charset=utf-8";
                return Encoding.UTF8.GetBytes("<html><body><p>Billing is not available in the store stand-in: this purchase stays unpaid.</p></body></html>");
            }

            string uid = Path.GetFileNameWithoutExtension(path);
            string what;
            if (path.StartsWith("/download/song/"))
            {
                what = "Song " + uid + " '" + A(SongByUid(uid), "title") + "'";
            }
            else if (path.StartsWith("/download/video/"))
            {
                what = "Music video " + uid + " '" + A(VideoByUid(uid), "title") + "'";
            }
            else
            {
                throw new StoreException(404, "No such page: " + path);
            }
            response.ContentType = "application/octet-stream";
            return Encoding.UTF8.GetBytes(what + " bought from the store stand-in.");
        }
    }
}
