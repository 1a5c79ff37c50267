/*
 * Holds everything needed to render one invoice document: header data about the issuing business,
 * document dates, the receiver, issuer and third-party blocks, line items, tax, excise and payment
 * breakdowns, cancellation links, totals, fiscalization and QR data, and print options.
 * InvoiceReportViewModel is the root, and the smaller classes below are its row types. Every class
 * here only holds values: nothing is computed or checked, and no constructor runs, so lists and
 * nested objects stay null until whoever builds the model sets them. Dates are nullable, so a
 * document can leave any of them unset.
 */
using System;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class InvoiceReportViewModel
    {
        // Invoice Header

        public string AcKey { get; set; }
        /// <summary>
        /// Kept next to AcKey as a separate string, so the shown form and the raw key can differ
        /// without either being derived from the other.
        /// </summary>
        public string AcKeyDisplay { get; set; }

        // Data about buisness
        public string CompanyPrtTextA { get; set; }
        public string CompanyPrtTextB { get; set; }
        /// <summary>
        /// Plain flag copied onto the model; nothing here ties it to the tax lists or totals, so
        /// the code that fills the model must keep them consistent.
        /// </summary>
        public bool IsInVAT { get; set; }

        public string OurCompany { get; set; }

        public string OurCompanyCode { get; set; }
        public string CompanyLogo { get; set; }

        public string InvoiceLocation { get; set; }

        // Data about document
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Each date below is independent and nullable, so a view must handle any of them being
        /// null rather than assume a default such as DateTime.MinValue.
        /// </summary>
        public DateTime? InsertDate { get; set; }

        public DateTime? InvoiceDate { get; set; }

        public DateTime? DeliveryDate { get; set; }

        public DateTime? PaymentDate { get; set; }
        public DateTime? FiscalDate { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DateVAT { get; set; }
        public DateTime? SDCTime { get; set; }
        public DateTime? SDCTimeCopy { get; set; }

        public string Currency { get; set; }
        public string CompanyTown { get; set; }
        public string CompanyCashRegister { get; set; }
        public string CompanyOperator { get; set; }


        /// <summary>
        /// Receiver, third person and issuer share one partner shape; none is created here, so each
        /// may be null until set.
        /// </summary>
        public InvoicePartnerDataViewModel Receiver { get; set; }
        public InvoicePartnerDataViewModel ThirdPerson { get; set; }
        public InvoicePartnerDataViewModel Issuer { get; set; }
        /// <summary>
        /// Line items; like every list on this model it starts null, so readers must check before
        /// iterating.
        /// </summary>
        public List<InvoiceItemDataViewModel> Items { get; set; }

        public List<InvoiceTaxDataViewModel> Taxes { get; set; }
        /// <summary>
        /// Second tax breakdown in the same row shape as Taxes; line items carry a matching
        /// VATCodeTR next to VATCode.
        /// </summary>
        public List<InvoiceTaxDataViewModel> TaxesTR { get; set; }
        /// <summary>
        /// Excise lines as name/value pairs, alongside the separate TotalExcise figure.
        /// </summary>
        public List<InvoiceExciseDataViewModel> Excices { get; set; }
        public List<InvoicePaymentMethodDataViewModel> PaymentMethods { get; set; }
        /// <summary>
        /// Advance payments tied to this document, each with its own amount, base and tax split and
        /// its own fiscal data.
        /// </summary>
        public List<InvoiceAdvancePaymentMethodDataViewModel> MoveAdvancePayment { get; set; }


        //Cancelation
        public bool IsCanceled { get; set; }

        /// <summary>
        /// The cancellation link key plus two fiscal-number/SDC-time pairs, one for the canceled
        /// document and one for the canceling document, are filled separately, so either pair may
        /// be empty.
        /// </summary>
        public string CancelationLinkAcKey { get; set; }

        // Invoice footer
        public string CanceledByAcKey { get; set; }
        public string CanceledInvoiceFiscalNumber { get; set; }
        public DateTime? CanceledInvoiceSDCTime { get; set; }

        public string CanceledByInvoiceFiscalNumber { get; set; }
        public DateTime? CanceledByInvoiceSDCTime { get; set; }

        /// <summary>
        /// Totals are stored values, not computed from Items or Taxes, so whoever fills the model
        /// must keep TotalAmount, TotalTax and TotalAmountWithTax consistent with the rows.
        /// </summary>
        public decimal TotalTax { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalAmountWithTax { get; set; }

        public decimal TotalDiscount { get; set; }

        public decimal TotalExcise { get; set; }

        /// <summary>
        /// Nullable, unlike the other totals, so "no rounding difference" can be told apart from a
        /// difference of zero.
        /// </summary>
        public decimal? RoundingDifference { get; set; }

        public string OrderNumber { get; set; }
        public string DeliveryNumber { get; set; }

        public string ProtectionCode { get; set; }
        public string FiscalizationCode { get; set; }
        public string FiscalStatus { get; set; }

        public string Note { get; set; }

        public string DocTypeNote { get; set; }


        public string Header { get; set; }

        /// <summary>
        /// Two separate QR strings; QRCodePrint further down holds a byte form.
        /// </summary>
        public string QRCode { get; set; }

        public string QRCodeRS { get; set; }

        public bool IsTransaction { get; set; }
        public string TRRNumber { get; set; }

        public bool CanFiscalize { get; set; }
        public string FiscalizationError { get; set; }

        /// <summary>
        /// Print options as name/flag pairs in a list, so finding one means scanning it, and
        /// nothing stops the same name appearing twice.
        /// </summary>
        public List<Tuple<string, bool>> PrintSettings { get; set; }

        public bool IsWeb { get; set; }

        /// <summary>
        /// Plain int, so an unset copy number reads as 0.
        /// </summary>
        public int CopyNumber { get; set; }

        public string Reference { get; set; }

        public int Clerk { get; set; }
        public string ClerkName { get; set; }
        public string DocType { get; set; }

        public string FiscSalesBookDocNo { get; set; }
        public string FiscSalesBookSerNo { get; set; }
        public string FiscSalesBookSetNo { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentFiscalGroup { get; set; }
        public List<string> Statements { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? OrderFormDate { get; set; }
        public string DefaultNote { get; set; }
        public string PaymentMethodDisplay { get; set; }
        public string Delivery { get; set; }
        public string Author { get; set; }

        public string ReceiverInfo { get; set; }
        public string IssuerInfo { get; set; }
        public string ThirdPartyInfo { get; set; }

        public string OrderTitle { get; set; }
        public string DeliveryTitle { get; set; }

        public string OrderText { get; set; }
        public string OrderFormText { get; set; }

        public string UserPostName { get; set; }

        public string InvoiceCounter { get; set; }

        public string BuyerCostCenterId { get; set; }
        /// <summary>
        /// Nullable&lt;int&gt; is the same type as int?, so these two ids may be null while BuyerID
        /// and BuyerCostCenterId are strings.
        /// </summary>
        public Nullable<int> BuyerCostCenterIdDef { get; set; }
        public Nullable<int> BuyerIdDef { get; set; }
        public string BuyerID { get; set; }
        public string SpecPayment { get; set; }

        public string InvoiceDocumentType { get; set; }

        public string FiscalisationLocation { get; set; }
        public string FiscalisationAddress { get; set; }
        public string FiscalisationDistrict { get; set; }
        public string CompanyTaxNumber { get; set; }
        public string BusinessName { get; set; }

        /// <summary>
        /// Byte form of a QR code, separate from the string QRCode fields; null unless set.
        /// </summary>
        public byte[] QRCodePrint { get; set; }

        public string InvoiceTextPrint { get; set; }

        public string RefundRelatedDoc { get; set; }

        /// <summary>
        /// The document-level Gtin is an int?, while InvoiceItemDataViewModel.Gtin is a string, so
        /// values cannot be copied between them directly.
        /// </summary>
        public int? Gtin { get; set; }

        public bool DoubleSignCurr { get; set; }
        /// <summary>
        /// The model holds the exchange rate and a string naming the operation, but no arithmetic;
        /// the code that reads them decides how to apply the rate.
        /// </summary>
        public decimal FxRate { get; set; }
        public string FxRateCalcOperation { get; set; }

        public string JibCode { get; set; }

        public string CancelType { get; set; }

        /// <summary>
        /// Two stored amounts for currency-change printing; like FxRate they default to 0 when
        /// unset.
        /// </summary>
        public decimal CurrencyChangePrintCalcRate { get; set; }
        public decimal CurrencyChangePrintCalcToPay { get; set; }

        public bool IsRefundRelatedDocCancel { get; set; }
        public DateTime? RefundRelatedDocDate { get; set; }
        /// <summary>
        /// Sum responses from the web API contracts, held as they are.
        /// </summary>
        public MoveGetOutSumResponse MoveGetOutSumResponse { get; set; }
        public MoveGetInSumResponse MoveGetInSumResponse { get; set; }
        /// <summary>
        /// Second item list in the same row shape as Items, kept apart from it.
        /// </summary>
        public List<InvoiceItemDataViewModel> ReverseTaxItems { get; set; }
    }


    /// <summary>
    /// One invoice line. Prices with and without VAT, totals and the RB variants all sit side by
    /// side as stored values, so changing one does not update the others.
    /// </summary>
    public class InvoiceItemDataViewModel
    {
        public string AcKey { get; set; }
        public string Ident { get; set; }
        public int AnNo { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Decimal, so fractional quantities such as 0.5 are kept exactly.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal TotalPriceWithVAT { get; set; }
        public decimal TotalPriceWithVATRB { get; set; }
        public decimal Rabate { get; set; }
        public decimal VAT { get; set; }
        public decimal VATPrice { get; set; }
        public decimal VATPriceRB { get; set; }
        public string VATCode { get; set; }
        public string VATCodeTR { get; set; }
        public string Department { get; set; }

        public string Unit { get; set; }
        public string UnitName { get; set; }
        public string UnitFiscalCode { get; set; }
        public string VatFiscalCode { get; set; }
        public string Note { get; set; }
        public decimal StockPrice { get; set; }
        public string Description { get; set; }

        public string TaxDescription { get; set; }
        public string Barcode { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountPercentage { get; set; }
        public string Gtin { get; set; }
        public int Qid { get; set; }
        /// <summary>
        /// Plain ints, so 0 is what a row holds when these are not set.
        /// </summary>
        public int SetItemQid { get; set; }
        /// <summary>
        /// Serial numbers in the contracts type; null unless set.
        /// </summary>
        public List<MoveItemSerialNumber> SerialNumbers { get; set; }
    }

    /// <summary>
    /// Party block reused for receiver, issuer and third person; VAT and Pin each have their own
    /// prefix field.
    /// </summary>
    public class InvoicePartnerDataViewModel
    {
        public string AcSubject { get; set; }
        public string Name { get; set; }
        public string VATPrefix { get; set; }
        public string VAT { get; set; }

        public string PinPrefix { get; set; }

        public string Pin { get; set; }

        public string Address { get; set; }


        public string Post { get; set; }

        public string PostName { get; set; }

        public string Country { get; set; }

        public string WayOfSale { get; set; }
    }

    /// <summary>
    /// One row of a tax breakdown, shared by Taxes and TaxesTR; BaseAmount, TaxAmount and PayAmount
    /// are stored independently, not derived from TaxValue.
    /// </summary>
    public class InvoiceTaxDataViewModel
    {
        public string TaxCode { get; set; }
        public string FiscalCode { get; set; }
        public decimal TaxValue { get; set; }
        public string TaxName { get; set; }
        public string TaxNameFisc { get; set; }
        public decimal BaseAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal PayAmount { get; set; }
    }

    /// <summary>
    /// One payment method line; Amount and AmountCurr are separate stored values, with Currency as
    /// a string beside them, and IsRefund marks a refund line.
    /// </summary>
    public class InvoicePaymentMethodDataViewModel
    {
        public string AcPayMethod { get; set; }
        public string Name { get; set; }
        public decimal Amount { get; set; }
        public decimal AmountCurr { get; set; }
        public string Code { get; set; }
        public bool IsRefund { get; set; }
        public string FiscalGroup { get; set; }
        public string FiscalGroupCyrillic { get; set; }
        public string PaymentGroup { get; set; }
        public string Currency { get; set; }
    }

    /// <summary>
    /// One advance payment linked to the invoice through AcKey and AcLinkKey, with Amount,
    /// BaseAmount and TaxAmount stored separately.
    /// </summary>
    public class InvoiceAdvancePaymentMethodDataViewModel

    {
        public decimal Amount { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal BaseAmount { get; set; }
        public string Type { get; set; }
        public string AcKey { get; set; }
        public string AcLinkKey { get; set; }
        public string FiscalizationCode { get; set; }
        public DateTime? SDCTime { get; set; }
        public DateTime? DateTimeIns { get; set; }
    }

    /// <summary>
    /// One excise entry as a name and a decimal value.
    /// </summary>
    public class InvoiceExciseDataViewModel
    {
        public string Name { get; set; }
        public decimal Value { get; set; }
    }

    /// <summary>
    /// Groups a quantity under a unit code and name.
    /// </summary>
    public class ItemGroupByMeasurementViewModel
    {
        public string Unit { get; set; }
        public string Name { get; set; }
        public decimal Quantity { get; set; }
    }
}
