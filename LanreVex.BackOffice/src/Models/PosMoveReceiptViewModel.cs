/*
 * One POS move receipt row; IsPayment is text rather than a bool, and SumAmount is a separate
 * decimal beside Amount.
 */
namespace LanreVex.BackOffice.Models
{
    public class PosMoveReceiptViewModel
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public decimal Amount { get; set; }
        public string Receiver { get; set; }
        public string Date { get; set; }
        public string User { get; set; }
        public string IsPayment { get; set; }
        public decimal SumAmount { get; set; }
    }
}
