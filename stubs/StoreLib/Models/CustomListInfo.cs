// Stand-in for StoreLib's custom list setting: one server-configured list (title, contents type, request, parameter).
using System;

namespace Evvinor.Plugin.StoreLib.Models
{
    public class CustomListInfo : IContentsStoreModel
    {
        public string Title { get; set; }

        public string ContentsType { get; set; }

        public string RequestType { get; set; }

        public string Parameter { get; set; }

        public Enum ViewType { get; set; }
    }
}
