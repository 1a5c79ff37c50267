/*
 * Carries the header, item and result data of a transfer document form, together with company
 * defaults, price labels, print settings, order connections, a report tree and an active task.
 * Items appear as a string field, a list of form item view models and a list of create responses,
 * and nothing here keeps them in step. Success and Error are set independently. There is no
 * constructor, so every list starts as null and numbers start at zero.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class TransferCreateData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string DocType { get; set; }
        public string Receiver { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverAddress { get; set; }
        /// <summary>
        /// ReceiverRabate is a decimal here and stays 0 when not set.
        /// </summary>
        public decimal ReceiverRabate { get; set; }
        public string Department { get; set; }
        public string Status { get; set; }
        public string StatusDisplay { get; set; }
        public string Note { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Price, PriceWithVAT, VAT and Discount are stored separately, and nothing here derives
        /// one from another.
        /// </summary>
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal VAT { get; set; }
        public decimal Discount { get; set; }
        /// <summary>
        /// Date, OrderDate and OrderFormDate are nullable, so an unset date stays null.
        /// </summary>
        public DateTime? Date { get; set; }
        public string Issuer { get; set; }
        public string IssuerId { get; set; }
        public string Order { get; set; }
        public DateTime? OrderDate { get; set; }
        public string OrderForm { get; set; }
        public DateTime? OrderFormDate { get; set; }
        public int? ClerkId { get; set; }
        public string Clerk { get; set; }
        public string Referent { get; set; }
        /// <summary>
        /// FillDeptFromCostDrv and FilterDeptForCostDrv are two independent flags that default to
        /// false.
        /// </summary>
        public bool FillDeptFromCostDrv { get; set; }
        public bool FilterDeptForCostDrv { get; set; }
        public int DefaultDecimalPlacesValue { get; set; }
        public int DefaultDecimalPlacesPrice { get; set; }
        public int DefaultDecimalPlacesQuantity { get; set; }
        public string DefaultSubjWayOfSale { get; set; }
        public string DefaultSubjWayOfSaleSupplier { get; set; }
        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
        public string Price4Text { get; set; }
        public bool IsVATObligee { get; set; }
        public string SelectedCountry { get; set; }
        public string SetsItemSrchSubjCode { get; set; }
        public string InvoiceItemsJsonString { get; set; }
        public List<InvoiceItemFormViewModel> InvoiceItems { get; set; }
        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }
        public List<string> PrintSettings { get; set; }
        public List<ConnectionViewModel> OrderConnections { get; set; }
        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }
        public TaskCreateData ActiveTask { get; set; }
    }
}
