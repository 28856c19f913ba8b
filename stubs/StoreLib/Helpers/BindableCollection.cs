// Stand-in for StoreLib's bindable collection (used by the promotion control): an observable list.
using System.Collections.ObjectModel;

namespace Evvinor.Plugin.StoreLib.Helpers
{
    public class BindableCollection<T> : ObservableCollection<T>
    {
    }
}
