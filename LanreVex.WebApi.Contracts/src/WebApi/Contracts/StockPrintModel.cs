/*
 * Collects stock report filters like StockCardPrintModel, adding VAT, subject and price types,
 * customs switches, a stock criterion with a decimal value and serial number options. Both date
 * bounds are optional.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class StockPrintModel
    {
        public string ItemTypes { get; set; }

        public string Warehouses { get; set; }

        public string Ident { get; set; }

        public string IdentName { get; set; }

        public string PrimaryClassif { get; set; }

        public string SecondaryClassif { get; set; }

        public string Buyer { get; set; }

        public string MainBuyer { get; set; }

        public string ThirdPerson { get; set; }

        public string Department { get; set; }

        public string CostCarrier { get; set; }

        public string VAT { get; set; }

        public string SubjectType { get; set; }

        public string PriceType { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public string IdentStatus { get; set; }

        public string IdentRecordType { get; set; }

        public bool OnlyCustomsFund { get; set; }

        public bool IncludeCustomsWarehouses { get; set; }

        /// <summary>
        /// Stock below is a non-nullable decimal, so when unset it reads as zero, not as absent.
        /// </summary>
        public string CriterionOfStock { get; set; }

        public decimal Stock { get; set; }

        /// <summary>
        /// EnterSerialNumber is a string, not a bool, and sits beside the SerialNumber value.
        /// </summary>
        public string EnterSerialNumber { get; set; }

        public string SerialNumber { get; set; }

        public string ReportType { get; set; }
    }
}
