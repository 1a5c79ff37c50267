/*
 * Carries the header and item data of an inventory excess or missing document. Raw keys such as
 * AcKey, InventoryAcKey, Status, Order and OrderForm sit next to matching Display strings, so a
 * view can show text without another lookup. Items are held in three forms: a string field, a list
 * of form item view models and a list of create responses, and nothing here keeps them in step.
 * Success and Error are set independently, and this class does not tie one to the other.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
    public class InventoryExcessOrMissingViewModel
    {
        public string AcKey { get; set; }
        public string InventoryAcKey { get; set; }
        public string InventoryAcKeyDisplay { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Receiver { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverAddress { get; set; }
        /// <summary>
        /// ReceiverRabate is a decimal here and stays 0 when not set.
        /// </summary>
        public decimal ReceiverRabate { get; set; }
        public string Issuer { get; set; }
        public string IssuerId { get; set; }
        public string ThirdPartyId { get; set; }
        public string ThirdParty { get; set; }
        public string ThirdPartyAddress { get; set; }
        public string DocType { get; set; }
        /// <summary>
        /// Date, OrderDate and OrderFormDate are nullable, so an unset date stays null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? Date { get; set; }
        public int? ClerkId { get; set; }
        public string Clerk { get; set; }
        /// <summary>
        /// Price, PriceWithVAT, VAT and Discount are independent decimals, and nothing here derives
        /// one from another, so the code that fills them must keep them consistent.
        /// </summary>
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal VAT { get; set; }
        public decimal Discount { get; set; }
        public string Department { get; set; }
        public string Status { get; set; }
        public string StatusDisplay { get; set; }
        public string Order { get; set; }
        public string OrderDisplay { get; set; }
        public DateTime? OrderDate { get; set; }
        public string OrderForm { get; set; }
        public string OrderFormDisplay { get; set; }
        public DateTime? OrderFormDate { get; set; }
        public string Note { get; set; }
        public string Currency { get; set; }
        public string Referent { get; set; }
        public string RefNumber { get; set; }
        public string RefCode { get; set; }
        /// <summary>
        /// The three DefaultDecimalPlaces values are plain ints and are 0 when not set.
        /// </summary>
        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public bool IsVATObligee { get; set; }
        public string SelectedCountry { get; set; }
        public string InventoryType { get; set; }
        public string WayOfSale { get; set; }
        public string InvoiceItemsJsonString { get; set; }
        public List<InvoiceItemFormViewModel> InvoiceItems { get; set; }
        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }
    }
}
