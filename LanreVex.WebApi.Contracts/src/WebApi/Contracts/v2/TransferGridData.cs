/*
 * One transfer grid row pairing each id with a display string (AcKey, Status, ReceiverId,
 * IssuerId). Value, ForPay and CurrencyValue are decimals, and Date is non-nullable, so it reads
 * as DateTime.MinValue when unset.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
    public class TransferGridData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Status { get; set; }        
        public string StatusDisplay { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverDisplay { get; set; }
        public string IssuerId { get; set; }
        public string IssuerDisplay { get; set; }
        public decimal Value { get; set; }
        public decimal ForPay { get; set; }        
        public decimal CurrencyValue { get; set; }
        public DateTime Date { get; set; }
    }
}
