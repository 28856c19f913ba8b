// Stand-in for StoreLib's image helper: a thumbnail from an http address, through the download cache.
using System;
using System.Net.Cache;
using System.Windows.Media.Imaging;

namespace Evvinor.Plugin.StoreLib.Utils
{
    public static class ImagesUtil
    {
        /// <summary>
        /// The image at url (taken from the cache when it is there); null for no http address.
        /// </summary>
        public static BitmapImage GetCacheThumbNailImage_Http(string url)
        {
            if (!Verifier.IsUrl(url))
                return null;

            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(url);
            image.UriCachePolicy = new RequestCachePolicy(RequestCacheLevel.CacheIfAvailable);
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
    }
}
