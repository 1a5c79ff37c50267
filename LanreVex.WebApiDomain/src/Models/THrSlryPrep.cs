/*
 * Models a parent record identified by AcKey, with period, dates, text fields and audit stamps. It
 * owns a set of THrSlryCalcSum rows through the THrSlryCalcSum collection, and each child points
 * back with its own AcKey and AcKeyNavigation.
 */
using System;
using System.Collections.Generic;


namespace LanreVex.WebApiDomain.Models
{
    public class THrSlryPrep
    {
        public THrSlryPrep()
        {
            // Starting with an empty HashSet lets callers add children at once without a null
            // check, though the public setter can still replace it, even with null. The property
            // shares the type's name, yet the type argument here still resolves to the
            // THrSlryCalcSum class.
            THrSlryCalcSum = new HashSet<THrSlryCalcSum>();
        }

        public string AcKey { get; set; }
        public string AcPeriod { get; set; }
        public string AcDocType { get; set; }
        public DateTime? AdPaymentDate { get; set; }
        public string AcName { get; set; }
        public DateTime? AdDateCalc { get; set; }
        public decimal? AnValueIndex { get; set; }
        public string AcPosted { get; set; }
        public DateTime? AdDateVat { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public string AcPayTypeHr { get; set; }
        public string AcMinSlryDiff { get; set; }
        public string AcNote { get; set; }
        public DateTime? AdDateMaturity { get; set; }
        public string AcKeyStorno { get; set; }
        public string AcPayedNet { get; set; }
        public string AcPayedContr { get; set; }
        public int AnQid { get; set; }
        public string AcPayedYu { get; set; }
        public string AcPeriodFrTo { get; set; }
        public string AcConfrm { get; set; }
        public int? AnSubjectBnkAcctNo { get; set; }

        public ICollection<THrSlryCalcSum> THrSlryCalcSum { get; set; }
    }
}
