/*
 * Contract types for fixed asset inventory documents: a header model, an item row model, a paged
 * list request and result, and an update model that carries a header together with its item rows.
 * The update model makes its key and clerk numbers nullable, so a missing value stays distinct
 * from zero. It also accepts the items either as a typed list or as a JSON string.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class InventoryFixedAssetsItemModel
    {
        public int Qid { get; set; }
        public string AcKey { get; set; }
        public string AnNo { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Note { get; set; }
        public decimal Qty { get; set; }
        public string LocationId { get; set; }
        public bool Register { get; set; }
        public string DeprecGrp { get; set; }
        public string Classif { get; set; }
        public string SetOf { get; set; }
    }

    public class InventoryFixedAssetsModel
    {
        public int QId { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string DocType { get; set; }
        public string DocTypeName { get; set; }
        public DateTime? Date { get; set; }
        public string Type { get; set; }
        public int Clerk1 { get; set; }
        public int Clerk2 { get; set; }
        public int Clerk3 { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// Inherits the paging fields from PagedRequest and adds a document type, an item display
    /// filter and a date range; both dates are nullable, so either bound can be left out.
    /// </summary>
    public class InventoryFixedAssetsPagedRequest : PagedRequest
    {
        public string DocType { get; set; }
        public InvoiceFilterType ItemsDisplayType { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
    }

    /// <summary>
    /// Has the same header fields as InventoryFixedAssetsModel except the three clerk numbers.
    /// </summary>
    public class InventoryFixedAssetsPagedResult
    {
        public int Qid { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string DocType { get; set; }
        public string DocTypeName { get; set; }
        public DateTime? Date { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
    }

    public class InventoryFixedAssetsUpdateModel
    {
        /// <summary>
        /// Qid and the clerk numbers are nullable here, unlike in the read models, so an update can
        /// leave them out instead of sending 0.
        /// </summary>
        public int? Qid { get; set; }
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public DateTime? Date { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public int? Clerk1 { get; set; }
        public int? Clerk2 { get; set; }
        public int? Clerk3 { get; set; }
        /// <summary>
        /// Items can arrive as a typed list or as the raw ItemsJsonString; this class does not tie
        /// the two together.
        /// </summary>
        public List<InventoryFixedAssetsItemModel> Items { get; set; }
        public string ItemsJsonString { get; set; }
    }
}
