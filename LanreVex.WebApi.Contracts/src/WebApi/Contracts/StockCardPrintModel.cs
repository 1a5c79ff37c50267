/*
 * Collects stock card print filters: item types, warehouses and document types as single strings,
 * identity and classification, parties, department, cost carrier, currency and supplier, an
 * optional date range and ident status, record type and type. Each filter is independent, and
 * unset strings stay null.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class StockCardPrintModel
    {
        public string ItemTypes { get; set; }

        public string Warehouses { get; set; }

        public string DocTypes { get; set; }

        public string Ident { get; set; }

        public string IdentName { get; set; }

        public string PrimaryClassif { get; set; }

        public string SecondaryClassif { get; set; }

        public string Buyer { get; set; }

        public string MainBuyer { get; set; }

        public string ThirdPerson { get; set; }

        public string Department { get; set; }

        public string CostCarrier { get; set; }

        public string Currency { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Both flags are false when omitted.
        /// </summary>
        public bool ComplyCustoms { get; set; }

        public bool OnlyIdentsWithTraffic { get; set; }

        public string IdentStatus { get; set; }

        public string IdentRecordType { get; set; }

        public string IdentType { get; set; }

        public string Supplier { get; set; }

        public string CostDrv { get; set; }

        public string ReportType { get; set; }
    }
}
