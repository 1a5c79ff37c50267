/*
 * Data for a stock report print: stock rows, company and user text, item type, ident, subject and
 * warehouse values, and decimal-place defaults.
 */
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class StockReportViewModel
    {
        public List<PaMovePrtActStockPrt> Items { get; set; }
        public string CompanyData { get; set; }
        public string User { get; set; }
        public string ItemTypes { get; set; }

        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }

        /// <summary>
        /// Only a single non-nullable DateFrom is kept, unlike the two nullable dates on the stock
        /// card report.
        /// </summary>
        public DateTime DateFrom { get; set; }

        public string Ident { get; set; }
        public string Subject { get; set; }
        public string Warehouse { get; set; }
    }

}
