/*
 * Holds a sequence of Faq entries with a total count kept as a string rather than a number.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    public class FaqList : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public System.Collections.Generic.IEnumerable<Faq> Faqs { get; set; }

        public string TotalCount { get; set; }
    }
}
