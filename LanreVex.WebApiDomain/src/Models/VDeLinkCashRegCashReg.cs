/*
 * Joins two linked records in one flat row: acKey and acLnkKey identify them, and fields ending in
 * M and in D describe each side with subject, date, value, paid, refund, currency, status and
 * note. Only the M side carries a payment method. The amounts and both dates are non-nullable, so
 * each row must supply them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public partial class VDeLinkCashRegCashReg
    {
        public string acKey { get; set; }
        public string acLnkKey { get; set; }
        public string acSubjectM { get; set; }
        public DateTime adDateM { get; set; }
        public string acPayMethodM { get; set; }
        public decimal anValueM { get; set; }
        public decimal anPaidM { get; set; }
        public decimal anRefundM { get; set; }
        public string acCurrencyM { get; set; }
        public string acStatusM { get; set; }
        public string acNoteM { get; set; }
        public string acSubjectD { get; set; }
        public DateTime adDateD { get; set; }
        public decimal anValueD { get; set; }
        public decimal anPaidD { get; set; }
        public decimal anRefundD { get; set; }
        public string acCurrencyD { get; set; }
        public string acStatusD { get; set; }
        public string acNoteD { get; set; }
    }
}
