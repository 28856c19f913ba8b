/*
 * Pairs one Question with its Answer; either one stays null until it is assigned.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class Qna : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public Question Question { get; set; }

        public Answer Answer { set; get; }
    }
}
