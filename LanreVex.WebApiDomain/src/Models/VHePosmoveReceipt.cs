/*
 * Carries one receipt row as settable properties with no behaviour. The nullable date and key
 * members accept rows where those values are absent, while AnForPay, AnIsPayment and AnQidGdprlogS
 * fall back to zero when unset.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHePosmoveReceipt
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdDateTimePrint { get; set; }
        public string AcReceiver { get; set; }
        public decimal AnForPay { get; set; }
        public string AcName { get; set; }
        public string AcDocType { get; set; }
        public int? AnKeyNum { get; set; }
        public int AnIsPayment { get; set; }
        public int AnQidGdprlogS { get; set; }

    }
}
