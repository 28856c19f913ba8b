/*
 * Carries one answer's date, title, AnswerRegister and content as strings, with no behaviour of
 * its own.
 */
using System;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class Answer : IContentsStoreModel
    {
		public String AnswerDate { get; set; }
		public String AnswerTitle { get; set; }
		public String AnswerRegister { get; set; }
		public String AnswerContent { get; set; }
    }
}
