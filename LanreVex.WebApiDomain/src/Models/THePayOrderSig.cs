/*
 * Records up to three signers for one AcKey, each with a signer number, a signing time and a
 * button number, plus insert and change stamps and AnQId.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    public partial class THePayOrderSig
    {
        public string AcKey { get; set; } = null!;
        /// <summary>
        /// Slots 1 to 3 are independent nullable columns, so any slot can be empty; nothing here
        /// enforces filling them in order.
        /// </summary>
        public int? AnSigner1 { get; set; }
        public int? AnSigner2 { get; set; }
        public int? AnSigner3 { get; set; }
        public DateTime? AdSigned1 { get; set; }
        public DateTime? AdSigned2 { get; set; }
        public DateTime? AdSigned3 { get; set; }
        public int? AnSignerBtn1 { get; set; }
        public int? AnSignerBtn2 { get; set; }
        public int? AnSignerBtn3 { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }

        public int AnQId { get; set; }

    }
}
