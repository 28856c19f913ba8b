/*
 * Package kind that adds nothing to PackageBase; only its type tells it apart.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    public class OwnPack : PackageBase
    {
    }
}
