/*
 * Describes one invoice header, a generic value-label pair, and the lists that fill an invoice
 * form's choices. These types hold no logic: totals sit in InvoiceSumDto and payment lines in
 * InvoicePaymentMethodDto, and nothing here keeps them consistent with the header fields. Strings,
 * arrays and lists have no initializers and start as null, while decimals, ints and bools start at
 * zero or false.
 */
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.v2.Tax;

namespace LanreVex.WebApi.Contracts.v2.Move;

public class InvoiceDto
{
    public int QId { get; set; }
    public string AcKey { get; set; }
    public string AcKeyDisplay { get; set; }
    public string ReceiverId { get; set; }
    public string ReceiverDisplay { get; set; }
    public decimal ReceiverDiscount { get; set; }
    /// <summary>
    /// Nullable dates keep a missing date distinct from DateTime.MinValue.
    /// </summary>
    public DateTime? InvoiceDate { get; set; }
    public DateTime? Date { get; set; }
    public DateTime? DateDue { get; set; }
    public int DaysForPayment { get; set; }
    public string DocType { get; set; }
    public string Status { get; set; }
    public string DepartmentId { get; set; }
    /// <summary>
    /// ClerkId is nullable, unlike QId, so an unassigned clerk reads as null rather than 0.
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
    public string RefNo4 { get; set; }
    public string[] Statements { get; set; }
    public string Delivery { get; set; }
    public string ParityPost { get; set; }
    /// <summary>
    /// FxRate defaults to 0, not 1, when the producer leaves it unset.
    /// </summary>
    public decimal FxRate { get; set; }
    public string CorrType { get; set; }
    public string BuyerCostCenterId { get; set; }
    /// <summary>
    /// BuyerCostCenterIdDef and BuyerIdDef are nullable ints, kept separate from the string ids
    /// beside them.
    /// </summary>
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
    /// PaymentMethods holds several entries while PaymentMethodId holds a single id; nothing in
    /// this type ties one to the other.
    /// </summary>
    public InvoicePaymentMethodDto[] PaymentMethods { get; set; }

    public string ReferentDisplay { get; set; }

    public string RefundRelatedDoc { get; set; }
    public DateTime? RefundRelatedDocDate { get; set; }

    public string RefNumber1 { get; set; }

    public string RefNumber2 { get; set; }

    /// <summary>
    /// These SysParam values are strings passed through as they are; nothing in this type parses
    /// them.
    /// </summary>
    public string SysParamCalcInvoOutFallDue { get; set; }
    public string SysParamCalcInvoInFallDue { get; set; }
    public string SysParamCalcInvoOutFxrate { get; set; }

    public InvoiceSumDto InvoiceSum { get; set; }
    public decimal VatIn { get; set; }

    public string ProtectionCode { get; set; }
    public string FiscalizationCode { get; set; }

    public string FiscalNumber { get; set; }
    /// <summary>
    /// CanFiscalize and IsCanceled default to false when not set.
    /// </summary>
    public bool CanFiscalize { get; set; }
    public bool IsCanceled { get; set; }

    public DateTime? MoveNonMatOpenDate { get; set; }

    public bool IsObligCostDrv { get; set; }
    public bool DocTypeIsInitialized { get; set; }
    public string DocTypeFiscalWorkPlace { get; set; }
    public string PaymentMethodFiscalGroupMn { get; set; }
    public bool CheckIdentDpl { get; set; }
    /// <summary>
    /// TypeOfDocument is nullable, so an invoice can carry no document type enum value.
    /// </summary>
    public TypeOfDocumentEnum? TypeOfDocument { get; set; }
}

/// <summary>
/// Generic value-label pair: Value keeps the typed value, while FormattedValue and Label hold its
/// display text.
/// </summary>
public class MoveValueLabelDto<T>
{
    public T Value { get; set; }
    public string FormattedValue { get; set; }
    public string Label { get; set; }
}

/// <summary>
/// Each list is null until filled; DocType holds InvoiceDocType entries and the other lookups use
/// string value-label pairs, except Taxes and MethodOfProcurement.
/// </summary>
public class InvoiceFormFiltersDto
{
    public List<InvoiceDocType> DocType { get; set; }
    public List<MoveValueLabelDto<string>> RefCodes { get; set; }
    public List<string> MethodOfProcurement { get; set; }
    public List<MoveValueLabelDto<string>> Statements { get; set; }
    public List<TaxBasicDto> Taxes { get; set; }
    public List<MoveValueLabelDto<string>> MeasurementUnits { get; set; }
    public List<MoveValueLabelDto<string>> Departments { get; set; }
    public List<MoveValueLabelDto<string>> Warehouses { get; set; }
}
