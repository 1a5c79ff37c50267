/*
 * Describes one invoice row with amounts, workplace, device, payment method, fiscal numbers,
 * optional print and fiscal timestamps, error and note. Decimal and integer members read as zero
 * when unset, while the two timestamps stay null when absent.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class FiscUnfiscalizedInvoice
    {
        public string AcKey { get; set; }

        public string FiscTypeDesc { get; set; }

        public decimal ForPay { get; set; }

        public decimal Value { get; set; }

        public string WorkPlace { get; set; }

        public string FiscalDevice { get; set; }

        public string PaymentMethod { get; set; }

        public int FiscalNumber { get; set; }

        public DateTime? DateTimePrint { get; set; }

        public DateTime? FiscalDate { get; set; }

        public string Error { get; set; }
        public string Note { get; set; }
        public decimal TurnOver { get; set; }
        public decimal BillValue { get; set; }
        public int FiskUniqueNumber { get; set; }
    }
}
