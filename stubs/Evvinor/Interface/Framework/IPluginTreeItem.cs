// Stand-in for the host framework's plug-in tree item (the header of a playlist node).
namespace Evvinor.Interface.Framework
{
    public interface IPluginTreeItem
    {
        object DataContext { get; }

        bool IsInEditMode { get; set; }
    }
}
