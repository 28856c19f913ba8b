/*
 * Board post data: Bbs holds one post's fields as strings, BbsDetail wraps a single post, and
 * BbsList pairs a sequence of posts (Bbss) with a total count stored as text.
 */
using System;
using System.Collections.Generic;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class Bbs : IContentsStoreModel
    {
        public String BbsSeq { get; set; }
        public String BbsType { get; set; }
		public String BbsTitle { get; set; }
		public String BbsContent { get; set; }
		public String BbsViewCount { get; set; }
		public String BbsRegDate { get; set; }
    }

    public class BbsDetail : IContentsStoreModel
    {
		public Bbs Bbs { get; set; }
    }

    public class BbsList : IContentsStoreModel
    {
        public IEnumerable<Bbs> Bbss { get; set; }

        public String TotalCount { get; set; }
    }
}
