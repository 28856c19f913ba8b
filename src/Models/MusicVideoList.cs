/*
 * The constructor sets TotalCount to "0" so a new list reads as empty, while MusicVideos stays
 * null until it is assigned.
 */
using System.Collections.Generic;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class MusicVideoList : IContentsStoreModel
    {
        public MusicVideoList()
        {
            this.TotalCount = "0";
        }

        public List<MusicVideo> MusicVideos { get; set; }

        public string TotalCount { get; set; }
    }
}
