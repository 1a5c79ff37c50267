/*
 * Flattens one cost item together with its document: key, view key, document type, department,
 * worker, date, confirmation, subject and address fields sit beside the cost type, name, note,
 * cost date, currency flags, rounding value and travel type. Every field but Id is a string or
 * nullable, so any of them may come back empty.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public partial class VHrTrvlOtherCostItemValue
    {
        public Guid Id { get; set; }
        public string acKey { get; set; }
        public string acKeyView { get; set; }
        public string acDocType { get; set; }
        public string acDept { get; set; }
        public string acWorker { get; set; }
        public DateTime? adDate { get; set; }
        public string acConfrm { get; set; }
        public string acSubject { get; set; }
        public string acPost { get; set; }
        public string acCity { get; set; }
        public string acCountry { get; set; }
        public string acCostDrv { get; set; }
        public int? anType { get; set; }
        public string acName { get; set; }
        public string acNote { get; set; }
        public DateTime? adDateCost { get; set; }
        public string acNotForPayment { get; set; }
        public string acNotInCurrency { get; set; }
        public string acCurrency { get; set; }
        public double? anRoundExpenses { get; set; }
        public string acIREK { get; set; }
        public int? anTrvlType { get; set; }
    }
}
