// Stand-in for the host framework's drag source description (what is dragged and from where).
using Evvinor.Interface.Multimedia;

namespace Evvinor.Interface.Framework
{
    public interface IDragInfoObject
    {
        DragFromType DragFrom { get; }

        EContentsType DragContentsType { get; }
    }
}
