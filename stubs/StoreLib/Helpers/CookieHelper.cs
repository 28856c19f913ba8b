// Stand-in for StoreLib's cookie-sharing HTTP helper: asynchronous GETs with the store session's cookies.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Evvinor.Plugin.StoreLib.Helpers
{
    public delegate void HttpRequestCompletedEventHandler(object sender, HttpRequestDataEventArgs args);

    public class HttpRequestDataEventArgs : EventArgs
    {
        public HttpRequestDataEventArgs(string data, int reqHashCode)
        {
            Data = data;
            ReqHashCode = reqHashCode;
        }

        /// <summary>
        /// The response body; null when the request failed.
        /// </summary>
        public string Data { get; private set; }

        /// <summary>
        /// The value HttpWebRequestAsync returned for this request.
        /// </summary>
        public int ReqHashCode { get; private set; }
    }

    public class CookieHelper
    {
        private static readonly CookieContainer s_cookies = new CookieContainer();

        /// <summary>
        /// The cookies every store request sends and keeps (the sign-in session among them).
        /// </summary>
        public static CookieContainer Cookies
        {
            get { return s_cookies; }
        }

        public event HttpRequestCompletedEventHandler HttpRequestCompleted;

        /// <summary>
        /// Starts a GET of url and returns its request code. HttpRequestCompleted is raised when it
        /// ends, on the caller's synchronization context when it had one (so a handler added right
        /// after this call still gets it), otherwise on a worker thread.
        /// </summary>
        public int HttpWebRequestAsync(string url)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.CookieContainer = s_cookies;
            int reqHashCode = request.GetHashCode();

            ThreadPool.QueueUserWorkItem(state =>
            {
                string data = null;
                try
                {
                    using (WebResponse response = request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        data = reader.ReadToEnd();
                    }
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    // an error answer's body (the store's root/Error) goes to the handler as it is
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                    {
                        data = reader.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                    data = null;
                }

                HttpRequestDataEventArgs args = new HttpRequestDataEventArgs(data, reqHashCode);
                if (context != null)
                    context.Post(s => OnHttpRequestCompleted(args), null);
                else
                    OnHttpRequestCompleted(args);
            });

            return reqHashCode;
        }

        public void ClearHttpRequestCompletedEvent()
        {
            HttpRequestCompleted = null;
        }

        private void OnHttpRequestCompleted(HttpRequestDataEventArgs args)
        {
            HttpRequestCompletedEventHandler handler = HttpRequestCompleted;
            if (handler != null)
                handler(this, args);
        }
    }
}
