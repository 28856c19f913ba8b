/*
 * Groups MyValuationInfo, a ContentsValuationList, the content's ContentUid and a total count kept
 * as a string, with no logic.
 */
using System;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class CommentList : IContentsStoreModel
    {
        public ValuationInfo MyValuationInfo { get; set; }

        public ContentsValuationList ContentsValuationList { get; set; }

        public String ContentUid { get; set; }

        public String TotalCount { get; set; }
    }
}
