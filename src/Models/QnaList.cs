/*
 * Holds a sequence of Question entries, without answers, plus a total count kept as a string.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    public class QnaList : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public System.Collections.Generic.IEnumerable<Question> Questions { get; set; }

        public string TotalCount { get; set; }
    }
}
