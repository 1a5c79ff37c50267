/*
 * Stores a required date with primary and calculation currency codes, nullable audit stamps and an
 * integer id.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaSysParamPrimCurr
    {
        public DateTime AdDate { get; set; }

        public string AcPrimCurrency { get; set; }

        public string AcCalcCurr { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserChg { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int AnQid { get; set; }
    }
}
