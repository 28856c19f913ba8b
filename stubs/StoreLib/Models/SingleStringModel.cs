// Stand-in for StoreLib's one-string model (search keyword, tab name, policy text, ...).
namespace Evvinor.Plugin.StoreLib.Models
{
    public class SingleStringModel : IContentsStoreModel
    {
        public SingleStringModel(string content)
        {
            Content = content;
        }

        public string Content { get; set; }
    }
}
