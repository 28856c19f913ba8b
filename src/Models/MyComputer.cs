/*
 * Record for one registered computer, with its number, ID, MAC address, nickname and registration
 * date all held as strings.
 */
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class MyComputer : IContentsStoreModel
    {
        public string No { get; set; }

        public string ComputerID { get; set; }

        public string MacAddress { get; set; }

        public string NickName { get; set; }

        public string RegisteredDate { get; set; }
    }
}
