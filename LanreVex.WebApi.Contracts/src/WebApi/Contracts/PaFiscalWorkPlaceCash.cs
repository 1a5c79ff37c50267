/*
 * Records one cash operation for a workplace: id, amount, operation and device strings, the
 * operation time, insert and change audit stamps, and a delivery type string.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaFiscalWorkPlaceCash
    {
        public int AnQid { get; set; }

        public string AcWorkPlace { get; set; }

        /// <summary>
        /// Nullable, so a missing amount stays distinct from zero.
        /// </summary>
        public decimal? AnAmount { get; set; }

        public string AcOperation { get; set; }

        public string AcFcdc { get; set; }

        public DateTime? AdDateTime { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }

        public string AcSubseqDelivType { get; set; }
    }
}
