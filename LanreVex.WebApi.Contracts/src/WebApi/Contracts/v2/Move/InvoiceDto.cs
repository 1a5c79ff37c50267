
/*
 * Describes an invoice header as a flat set of settable properties with no behaviour. It nests
 * InvoiceSumDto for totals and an array of InvoicePaymentMethodDto entries. InvoiceUpdateDto
 * extends it with item lines, and InvoiceUpdateResponseDto returns it. Nullable DateTime and int
 * members can tell an absent value from a default. Plain decimals, ints and bools fall back to
 * zero or false.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2.Move
{
    public class InvoiceDto
    {
        public int QId { get; set; }
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverDisplay { get; set; }
        public decimal ReceiverDiscount { get; set; }
        /// <summary>
        /// InvoiceDate, Date and DueDate are independent nullable values. This class does not
        /// derive one from another or from DaysForPayment, so the code that fills them decides how
        /// they relate.
        /// </summary>
        public DateTime? InvoiceDate { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DueDate { get; set; }
        /// <summary>
        /// DaysForPayment is not nullable, so an omitted value arrives as 0.
        /// </summary>
        public int DaysForPayment { get; set; }
        public string DocType { get; set; }
        public string Status { get; set; }
        public string DepartmentId { get; set; }
        /// <summary>
        /// ClerkId is nullable and stands apart from ClerkDisplay and ClerkProfilePhoto, so display
        /// text can be present while no id is set.
        /// </summary>
        public int? ClerkId { get; set; }
        public string ClerkDisplay { get; set; }
        public string ClerkProfilePhoto { get; set; }
        public string ThirdPartyId { get; set; }
        public string IssuerId { get; set; }
        public decimal IssuerDiscount { get; set; }
        public string Doc1 { get; set; }
        public DateTime? Doc1Date { get; set; }
        public string Doc2 { get; set; }
        public DateTime? Doc2Date { get; set; }
        public string WayOfSale { get; set; }
        public string Note { get; set; }
        public string HeaderText { get; set; }
        public string Sale { get; set; }
        public string FiscSalesBookDocNo { get; set; }
        public string FiscSalesBookSerNo { get; set; }
        public string FiscSalesBookSetNo { get; set; }
        public string RefNo1 { get; set; }
        public string RefNo2 { get; set; }
        /// <summary>
        /// Statements stays null unless assigned, and null is distinct from an empty array.
        /// </summary>
        public string[] Statements { get; set; }
        public string Delivery { get; set; }
        public string ParityPost { get; set; }
        /// <summary>
        /// FxRate defaults to 0 when absent. A consumer that divides or multiplies by it sees 0,
        /// not 1.
        /// </summary>
        public decimal FxRate { get; set; }
        public string CorrType { get; set; }
        public string BuyerCostCenterId { get; set; }
        public int? BuyerCostCenterIdDef { get; set; }
        public string BuyerId { get; set; }
        public int? BuyerIdDef { get; set; }
        public DateTime? AdvancePaymentDate { get; set; }
        public string SpecPayment { get; set; }
        public string Protocol { get; set; }
        public string Currency { get; set; }
        public string FiscStatus { get; set; }
        public DateTime? VATDate { get; set; }
        public string PaymentMethodId { get; set; }
        /// <summary>
        /// The single PaymentMethodId and the PaymentMethods array are kept side by side, and
        /// nothing here keeps them in step.
        /// </summary>
        public InvoicePaymentMethodDto[] PaymentMethods { get; set; }
        public string ReferentDisplay { get; set; }
        public string RefundRelatedDoc { get; set; }
        public DateTime? RefundRelatedDocDate { get; set; }
        public string RefNumber1 { get; set; }
        public string RefNumber2 { get; set; }
        /// <summary>
        /// These values are carried as raw strings, and nothing here parses them.
        /// </summary>
        public string SysParamCalcInvoOutFallDue { get; set; }
        public string SysParamCalcInvoInFallDue { get; set; }
        public string SysParamCalcInvoOutFxrate { get; set; }
        /// <summary>
        /// InvoiceSum is null until assigned, so readers must check it before reading totals.
        /// </summary>
        public InvoiceSumDto InvoiceSum { get; set; }
        public decimal VatIn { get; set; }
        public string ProtectionCode { get; set; }
        public string FiscalizationCode { get; set; }
        public string FiscalNumber { get; set; }
        public bool CanFiscalize { get; set; }
        public bool IsCanceled { get; set; }
        public DateTime? MoveNonMatOpenDate { get; set; }
        public bool IsObligCostDrv { get; set; }
        public bool DocTypeIsInitialized { get; set; }
        public string DocTypeFiscalWorkPlace { get; set; }
        public string PaymentMethodFiscalGroupMn { get; set; }

    }
}
