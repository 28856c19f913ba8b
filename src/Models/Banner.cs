/*
 * Banner carries an image, a link and a link flag as strings, and BannerList pairs banners with a
 * total count stored as text.
 */
using System;
using System.Collections.Generic;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class Banner : IContentsStoreModel
    {
		public String BannerImg { get; set; }
		public String BannerLink { get; set; }
        public String LinkFlag { get; set; }
    }


    public class BannerList : IContentsStoreModel
    {
        public IEnumerable<Banner> Banners { get; set; }

        public String TotalCount { get; set; }
    }
}
