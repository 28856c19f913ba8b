/*
 * One user question with sequence, type, title, content, status and registration date, all held as
 * strings with no parsing or validation.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class Question : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public string QuestionSeq { get; set; }

        public string QuestionType { get; set; }

        public string QuestionTitle { get; set; }

        public string QuestionContent { get; set; }

        public string QuestionStat { get; set; }

        public string QuestionRegDate { get; set; }
    }
}
