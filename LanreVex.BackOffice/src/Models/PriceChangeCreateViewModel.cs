/*
 * Create and edit form for a price change document. It holds header fields, decimal-place
 * defaults, four price labels, item rows in three forms and a success or error result.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class PriceChangeCreateViewModel
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string DocType { get; set; }
        public DateTime? Date { get; set; }
        public string Status { get; set; }
        public string StatusDisplay { get; set; }
        public string ReceiverId { get; set; }
        public string Department { get; set; }
        public string Doc1 { get; set; }
        public DateTime? Doc1Date { get; set; }
        public string Doc2 { get; set; }
        public DateTime? Doc2Date { get; set; }
        public int? ClerkId { get; set; }
        public string ClerkName { get; set; }
        public string Referent { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// PriceWithVAT and Price are independent decimals. Nothing here ties them to the item
        /// rows.
        /// </summary>
        public decimal PriceWithVAT { get; set; }
        public decimal Price { get; set; }
        public string SetsItemSrchSubjCode { get; set; }

        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }

        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }

        /// <summary>
        /// ItemsJsonString, Items and ItemsCreateResponse carry item data as raw text, typed
        /// PriceChangePositionViewModel rows and response contracts. This class does no conversion
        /// between them.
        /// </summary>
        public string ItemsJsonString { get; set; }

        public List<PriceChangePositionViewModel> Items { get; set; }
        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }
        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }

        /// <summary>
        /// Success defaults to false until a caller sets it.
        /// </summary>
        public bool Success { get; set; }
        public string Error { get; set; }
        public TaskCreateData ActiveTask { get; set; }
    }
}
