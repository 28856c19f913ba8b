// Stand-in for gong-wpf-dragdrop (0.1.x API): what a drag source's handler implements.
namespace GongSolutions.Wpf.DragDrop
{
    public interface IDragSource
    {
        void StartDrag(DragInfo dragInfo);
    }
}
