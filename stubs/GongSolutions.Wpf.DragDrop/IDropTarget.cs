// Stand-in for gong-wpf-dragdrop (0.1.x API): what a drop target's handler implements.
namespace GongSolutions.Wpf.DragDrop
{
    public interface IDropTarget
    {
        void DragOver(DropInfo dropInfo);

        void Drop(DropInfo dropInfo);
    }
}
