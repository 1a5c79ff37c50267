/*
 * Minimal invoice row: keys, subject, warehouse, amount to pay, and a string date.
 */
namespace LanreVex.BackOffice.Models
{
    public class BasicInvoiceViewModel
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Subject { get; set; }
        public string Warehouse { get; set; }
        public decimal ForPay { get; set; }
        public string Date { get; set; }
    }
}
