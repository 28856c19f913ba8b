/*
 * Holds artist profile fields as plain strings. ArtistList pairs a sequence of artists with a
 * total count kept as text, and neither type has behaviour or change notification.
 */
using System;
using System.Collections.Generic;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class Artist : IContentsStoreModel
    {
        public String ArtistUid { get; set; }
        public String ArtistName { get; set; }
        public String ArtistImageUrl { get; set; }
        public String YearsActive { get; set; }
		public String HomePage { get; set; }
		public String Born { get; set; }
		public String Occupation { get; set; }
		public String Management { get;set; }
		public String ArtistDescription { get; set; }
    }


    public class ArtistList : IContentsStoreModel
    {
        public IEnumerable<Artist> Artists { get; set; }

        public String TotalCount { get; set; }
    }
}
