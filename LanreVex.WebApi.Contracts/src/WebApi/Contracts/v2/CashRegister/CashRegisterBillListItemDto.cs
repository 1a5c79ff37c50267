using System;

namespace LanreVex.WebApi.Contracts.v2.CashRegister
{
    /// <summary>
    /// Retail cash-register bill row of the list.
    /// </summary>
    public class CashRegisterBillListItemDto
    {
        public string AcKeyDisplay { get; set; }
        public string Status { get; set; }
        public string StatusDisplay { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverDisplay { get; set; }
        public decimal Value { get; set; }
        public decimal ForPay { get; set; }
        public DateTime? ServiceDate { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public DateTime? DueDate { get; set; }
        public string Doc1 { get; set; }
        public string Doc2 { get; set; }
        public string WayOfSale { get; set; }
    }
}
