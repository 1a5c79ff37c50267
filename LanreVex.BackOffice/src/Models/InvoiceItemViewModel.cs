/*
 * Declares the invoice item shapes: InvoiceItemViewModel for a line as listed on an invoice,
 * InvoiceItemFormViewModel for a line being edited, an empty InvoiceTaxViewModel, a holder for
 * translated texts, and an item id paired with a validation message. The classes hold data only,
 * and no totals, bases or rounded prices are computed here. Many amounts are nullable in the list
 * shape but plain decimals in the form shape, so copying from one to the other has to choose a
 * value for null, for example Quantity ?? 0.
 */
using LanreVex.Contracts.DataContracts;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models
{
    public class InvoiceItemViewModel
    {
        public string AcKey { get; set; }
        /// <summary>
        /// Id is nullable while Qid and AnNo are plain ints, so only Id can tell "not assigned"
        /// (null) apart from 0.
        /// </summary>
        public int? Id { get; set; }
        public int Qid { get; set; }
        public string Uid { get; set; }
        public int AnNo { get; set; }
        public string ProductId { get; set; }
        public int TaxGroupId { get; set; }
        public string Note { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal? Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        /// <summary>
        /// Range checks 0 to 100 inclusive and lets null pass, so 100.5 fails validation but a null
        /// Discount does not.
        /// </summary>
        [Range(0d, 100d)]
        public decimal? Discount { get; set; }
        public decimal? Tax { get; set; }

        public decimal? VAT { get; set; }
        public string VATCode { get; set; }
        public string VATFiscalCode { get; set; }
        public string MeasurementUnit { get; set; }
        public decimal? Rabate { get; set; }
        public decimal? TotalPrice { get; set; }
        public decimal? TotalAmount { get; set; }
        public string SerialNo { get; set; }
        public bool DateDue { get; set; }
        /// <summary>
        /// BasisForTax is non-nullable while the four IncBase and NotIncBase members after it are
        /// nullable, so only those four can mark a missing value.
        /// </summary>
        public decimal BasisForTax { get; set; }
        public decimal? IncBase { get; set; }
        public decimal? NotIncBase { get; set; }
        public decimal? IncBaseP { get; set; }
        public decimal? NotIncBaseP { get; set; }

        // prices
        public decimal SetItemRTPrice { get; set; }
        public decimal SetItemWSPrice { get; set; }
        public decimal SetItemWSPrice2 { get; set; }
        public decimal SetItemPrStPrice { get; set; }
        public decimal SetItemContractPrice { get; set; }
        public decimal SetItemContractPriceRabate { get; set; }
        public string SetItemType { get; set; }

        public string VatcalcReceiver { get; set; }
    }

    public class InvoiceItemFormViewModel
    {
        public string AcKey { get; set; }

        public string Ident { get; set; }

        public int AnNo { get; set; }

        public string Note { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Quantity, Price, VAT and the Rabate values are non-nullable here, so an unset value
        /// reads as 0 rather than null.
        /// </summary>
        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public decimal PriceSave { get; set; }

        public decimal VAT { get; set; }

        public decimal Rabate { get; set; }

        /// <summary>
        /// Rabate1, Rabate2 and Rabate3 are separate decimals next to Rabate; nothing in this class
        /// combines them.
        /// </summary>
        public decimal Rabate1 { get; set; }

        public decimal Rabate2 { get; set; }

        public decimal Rabate3 { get; set; }

        public decimal TotalPrice { get; set; }

        public string VATCode { get; set; }

        public string VATCodeTR { get; set; }

        public string ExemptFromVATSType { get; set; }

        public string MeasurementUnit { get; set; }

        public decimal TaxPrice { get; set; }

        public decimal BasisForTax { get; set; }

        public decimal PriceForValue { get; set; }

        public decimal Value { get; set; }

        /// <summary>
        /// Used to keep rounded price before item value calc
        /// </summary>
        public decimal PriceRebate { get; set; }

        public decimal PriceCurrency { get; set; }

        public decimal SalePrice { get; set; }

        public string CostDrv { get; set; }

        public string Department { get; set; }

        public string SetItemType { get; set; }

        public decimal RetailPrice { get; set; }

        public int PerformedTaskChronosId { get; set; }
    }

    /// <summary>
    /// Declares no members; InvoiceViewModel.Taxes holds a list of this type.
    /// </summary>
    public class InvoiceTaxViewModel
    {
    }

    public class InvoiceTranslationViewModel
    {
        /// <summary>
        /// Used when there are no items
        /// </summary>
        public string ZeroItemsWarning { get; set; }

        public string Product { get; set; }

        public string Name { get; set; }

        public string Price { get; set; }

        /// <summary>
        /// Used when there has been an unexpected error while saving the invoice and a general message needs to be displayed
        /// </summary>
        public string ErrorSavingInvoice { get; set; }
    }

    /// <summary>
    /// Pairs an item id, held as a string, with its validation message.
    /// </summary>
    public class InvoiceValidationErrors
    {
        public string ItemId { get; set; }
        public string ValidationError { get; set; }
    }
}
