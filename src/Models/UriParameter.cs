/*
 * Carries an untyped Hashtable of parameters as a contents store model.
 */
using System.Collections;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class UriParameter : IContentsStoreModel
    {
        public Hashtable Parameters { get; set; }
    }
}
