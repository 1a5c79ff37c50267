/*
 * Holds another settings row for a document type, keyed by the string AcDocType, with no behavior
 * of its own. It links to two related types, TPaSetDocType and VPaSetDocType. Both navigations use
 * AcDocType as their foreign key, so one string value ties the row to both.
 */
using System;

using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class TPaSetDocTypeHe
{
    public int AnQid { get; set; }

    public string AcDocType { get; set; }

    /// <summary>
    /// The initializer uses the null-forgiving operator, so this holds no object until it is set or
    /// loaded.
    /// </summary>
    [ForeignKey(nameof(AcDocType))]
    public TPaSetDocType AcDocTypenavigation { get; set; } = null!;

    public string AcPackaging { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public string AcFillingOfDateDoc1 { get; set; }

    public string AcFillingOfDateDoc2 { get; set; }

    public string AcIsObligCostDrvOut { get; set; }

    public string AcCostDrvOut { get; set; }

    public string AcPosxorders { get; set; }

    public string AcSignerName1 { get; set; }

    public string AcSignerName2 { get; set; }

    public string AcSignerName3 { get; set; }

    public string AcDocTypeAdvancePymnt { get; set; }

    public string AcPosreceiptLinkDefSubject { get; set; }

    public string AcMoveTranType { get; set; }

    public string AcSlidingScaleRabatAllowed { get; set; }

    public string AcIsReprieve { get; set; }

    /// <summary>
    /// This is a plain bool, unlike the nullable AbPOSFinancialOnly below, so it is false until set
    /// and cannot be unknown.
    /// </summary>
    public bool AbEnterDenominations { get; set; }

    public string AcAccountingPeriod { get; set; }

    public string AcUseFiscalRounding { get; set; }

    public string AcDefaultReportDeliveryNote { get; set; }

    public string AcOrderCalendar { get; set; }

    public string AcEInvoiceExportType2 { get; set; }

    public string AcEInvoiceExportType { get; set; }

    public string AcDocTypeForPOS { get; set; }

    public string AcDocTypeCashReceiptTip { get; set; }

    public string AcCRDTTip { get; set; }

    public bool? AbPOSFinancialOnly { get; set; }

    /// <summary>
    /// This is a non-nullable decimal, so a row whose amount is never set reads 0 here.
    /// </summary>
    public decimal AnMaximumCashAmount { get; set; }

    [ForeignKey(nameof(AcDocType))]
    public VPaSetDocType VpaSetDocType { get; set; } = null!;
}
