/*
 * Holds agreement texts tagged by type. OnTypeAgreement returns the AgreementInfo of the first
 * agreement whose AgreementType equals the given one, or null when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class Agreement : IContentsStoreModel
    {
        public String AgreementType { get; set; }
        public String AgreementInfo { get; set; }
    }


    public class AgreementList : IContentsStoreModel
    {
        public IEnumerable<Agreement> Agreements { get; set; }

		public String OnTypeAgreement(String _type)
		{
			IEnumerable<Agreement> result = Agreements.Where(item => item.AgreementType.Equals(_type));
			return result.Count() > 0 ? result.First().AgreementInfo : null;
		}
    }
}
