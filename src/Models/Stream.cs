/*
 * Package kind that adds nothing to PackageBase and is unrelated to System.IO.Stream.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    public class Stream : PackageBase
    {
    }
}
