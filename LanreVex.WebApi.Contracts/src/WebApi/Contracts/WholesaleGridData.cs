/*
 * One row of a wholesale document grid: key and display key, receiver and third party, amounts,
 * dates, status, document-type descriptors, fiscalization flags and way of sale. Amounts are
 * non-nullable decimals and read 0 when absent, while every date is nullable.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class WholesaleGridData
    {
        public string AcKey { get; set; }

        public string AcKeyDisplay { get; set; }

        public string Receiver { get; set; }

        public string ReceiverName { get; set; }

        public string ThirdPartyId { get; set; }

        public string ThirdPartyName { get; set; }

        /// <summary>
        /// Price, PriceWithVAT and VAT are separate fields; none of them is computed from the
        /// others here.
        /// </summary>
        public decimal Price { get; set; }

        public decimal PriceWithVAT { get; set; }

        public decimal CurrencyValue { get; set; }

        public decimal VAT { get; set; }

        public DateTime? Date { get; set; }

        public DateTime? InvoiceDate { get; set; }

        public DateTime? PaymentDate { get; set; }

        public string Status { get; set; }

        public string StatusDisplay { get; set; }
        public string Order { get; set; }
        public string Department { get; set; }

        public string OrderForm { get; set; }

        public string DocType { get; set; }
        public string Currency { get; set; }

        /// <summary>
        /// Plain bools default to false, so an omitted flag reads as not fiscalized, not cancelled
        /// and not allowed.
        /// </summary>
        public bool IsFiscalized { get; set; }

        public bool CanceledInvoice { get; set; }

        public bool CanFiscalize { get; set; }

        /// <summary>
        /// The DocType fields describe the row's document type as strings and bools.
        /// </summary>
        public string DocTypeUrl { get; set; }

        public string Protocol { get; set; }
        public string DocTypeSetOf { get; set; }
        public string DocTypeType { get; set; }

        public string DocTypeTypeOfDoc { get; set; }

        public bool DocTypeIsDoc { get; set; }
        public bool DocTypeIsInternal { get; set; }

        public bool HasCancelledInvoice { get; set; }

        public DateTime? DateDue { get; set; }

        public string WayOfSale { get; set; }
    }
}
