/*
 * The notice the store shows while its service is unavailable (the server answered 503): a title,
 * the text and the period of the outage, all as strings, with no logic.
 */
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class ServiceAvailabilityNotice : IContentsStoreModel
    {
        public string NoticeTitle { get; set; }

        public string NoticeContent { get; set; }

        public string NoticeStartDate { get; set; }

        public string NoticeEndDate { get; set; }
    }
}
