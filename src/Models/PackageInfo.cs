/*
 * Groups the four package kinds Stream, Unlimited, OwnPack and OwnPackDrm; here Stream is this
 * namespace's model type, not System.IO.Stream.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class PackageInfo : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public Stream Stream { get; set; }

        public Unlimited Unlimited
        {
            get;
            set;
        }

        public OwnPack OwnPack { get; set; }

        public OwnPackDrm OwnPackDrm { get; set; }
    }
}
