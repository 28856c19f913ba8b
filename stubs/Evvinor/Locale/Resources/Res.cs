// Stand-in for the host's localized texts (Evvinor.Locale.Resources.Res), English only.
namespace Evvinor.Locale.Resources
{
    public static class Res
    {
        public static string MNU_Streamin
        {
            get { return "New Streaming Playlist"; }
        }

        public static string MNU_AddNewStreamingPlaylist
        {
            get { return "Add to New Streaming Playlist"; }
        }

        public static string MNU_PurchasedPlaylist
        {
            get { return "Purchased Music"; }
        }

        public static string MNU_Delete
        {
            get { return "Delete"; }
        }

        public static string MNU_EditName
        {
            get { return "Rename"; }
        }

        public static string MNU_TransferDevice
        {
            get { return "Transfer to Device"; }
        }
    }
}
