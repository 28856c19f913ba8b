// Stand-in for the host framework's playlist provider base: the list the player walks through.
using System.Collections;
using System.Windows.Media.Imaging;

namespace Evvinor.Interface.Multimedia.MediaPlay
{
    public abstract class PlaylistProviderBase
    {
        public IList Source { get; set; }

        public int CurrentIndex { get; set; }

        /// <summary>The source (path or URL) of the item at CurrentIndex, null when there is none.</summary>
        public virtual string Current
        {
            get
            {
                if (Source == null || CurrentIndex < 0 || CurrentIndex >= Source.Count)
                    return null;
                return Source[CurrentIndex] as string;
            }
        }

        public virtual BitmapImage Image
        {
            get { return null; }
        }
    }
}
