/*
 * Create and edit form for an inventory document. It holds header fields, totals, decimal-place
 * defaults, price labels, item rows in three forms and a success or error result.
 * InventoryPositionViewModel describes one item row with quantity, VAT, prices, costs and optional
 * shortage values.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class InventoryCreateViewModel
    {
        /// <summary>
        /// AcKey and AcKeyDisplay are separate strings. The same raw and display pairing repeats
        /// for Status, AcKeyV and AcKeyM.
        /// </summary>
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string DocType { get; set; }
        public DateTime? Date { get; set; }
        public string Status { get; set; }
        public string StatusDisplay { get; set; }
        /// <summary>
        /// Receiver and Issuer each have an id string and a name string.
        /// </summary>
        public string ReceiverId { get; set; }
        public string Receiver { get; set; }
        public string IssuerId { get; set; }
        public string Issuer { get; set; }
        public string Department { get; set; }
        public string Doc1 { get; set; }
        public DateTime? Doc1Date { get; set; }
        public string Doc2 { get; set; }
        public DateTime? Doc2Date { get; set; }
        public int? ClerkId { get; set; }
        public string Clerk { get; set; }
        public string Referent { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// PriceWithVAT, Price, TotalSP and TotalRP are plain decimals. Nothing here keeps them
        /// consistent with each other or with the items.
        /// </summary>
        public decimal PriceWithVAT { get; set; }
        public decimal Price { get; set; }
        public string Currency { get; set; }
        public bool VerifiedPrices { get; set; }
        public DateTime? MoveNonMatOpenDate { get; set; }
        public string SetsItemSrchSubjCode { get; set; }
        public decimal TotalSP { get; set; }
        public decimal TotalRP { get; set; }

        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }

        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }

        public string AcKeyV { get; set; }
        public string AcKeyM { get; set; }
        public string AcKeyVDisplay { get; set; }
        public string AcKeyMDisplay { get; set; }

        /// <summary>
        /// Items come in three forms: ItemsJsonString as raw text, Items as typed positions and
        /// ItemsCreateResponse as response contracts. This class does not convert between them.
        /// </summary>
        public string ItemsJsonString { get; set; }

        public List<InventoryPositionViewModel> Items { get; set; }
        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }
        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }

        /// <summary>
        /// Success defaults to false, so a result counts as failed until a caller sets it.
        /// </summary>
        public bool Success { get; set; }
        public string Error { get; set; }
        public TaskCreateData ActiveTask { get; set; }
    }

    public class InventoryPositionViewModel
    {
        public string AcKey { get; set; }
        public string Ident { get; set; }
        public int AnNo { get; set; }
        public string Note { get; set; }
        public string Name { get; set; }
        public decimal Quantity { get; set; }
        public string MeasurementUnit { get; set; }
        public decimal VAT { get; set; }
        public string VATCode { get; set; }
        public decimal NewRetailPrice { get; set; }
        public decimal SalePrice { get; set; }
        public decimal PriceForValue { get; set; }
        public decimal DirectCost { get; set; }
        public decimal Duty { get; set; }
        public decimal WarehouseValue { get; set; }
        /// <summary>
        /// IsSerialNo defaults to false.
        /// </summary>
        public bool IsSerialNo { get; set; }

        /// <summary>
        /// The turnover and shortage fields are nullable, so a row can leave them unset.
        /// AllowedShortage and AllowedShortagePercent are stored independently.
        /// </summary>
        public decimal? TurnoverQuantity { get; set; }
        public decimal? AllowedShortage { get; set; }
        public decimal? AllowedShortagePercent { get; set; }
        public string Description { get; set; }
    }
}
