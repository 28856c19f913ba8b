// Stand-in for StoreLib's country models: Country, CountryList, Continent, ContinentList.
using System.Collections.Generic;

namespace Evvinor.Plugin.StoreLib.Models
{
    public class Country : IContentsStoreModel
    {
        public string CountryCode { get; set; }

        public string CountryName { get; set; }

        public string CpDomain { get; set; }

        public string ResourceUrl { get; set; }
    }

    public class CountryList : IContentsStoreModel
    {
        public IEnumerable<Country> Countrys { get; set; }
    }

    public class Continent : IContentsStoreModel
    {
        public string ContinentName { get; set; }

        public CountryList CountryList { get; set; }
    }

    public class ContinentList : IContentsStoreModel
    {
        public IEnumerable<Continent> Continents { get; set; }

        /// <summary>
        /// Spelled as the store's XML element (CurrnetCountryCode).
        /// </summary>
        public string CurrnetCountryCode { get; set; }
    }
}
