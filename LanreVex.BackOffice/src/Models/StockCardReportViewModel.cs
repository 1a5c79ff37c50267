/*
 * Data for a stock card report print: journal rows, company and user text, item type, warehouse,
 * ident and subject values, decimal-place defaults and a date range.
 */
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class StockCardReportViewModel
    {
        public List<PaMoveStorJournalPrt> Items { get; set; }
        public string CompanyData { get; set; }
        public string User { get; set; }
        public string ItemTypes { get; set; }
        public string Warehouse { get; set; }
        public string Ident { get; set; }
        public string Subject { get; set; }

        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }

        /// <summary>
        /// Both dates are nullable, so either end of the range can be null.
        /// </summary>
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
    }
}
