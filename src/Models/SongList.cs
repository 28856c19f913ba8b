/*
 * Holds songs in a mutable List with a total count kept as a string; Songs is null until it is
 * assigned.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using System.Collections.Generic;

    using Evvinor.Plugin.StoreLib.Models;

    public class SongList : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public List<Song> Songs { get; set; }

        public string TotalCount { get; set; }
    }
}
