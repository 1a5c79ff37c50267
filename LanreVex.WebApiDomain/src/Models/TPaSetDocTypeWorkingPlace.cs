/*
 * Holds print settings for one working place and computer under a document type. There are
 * settings for the main document and for Inv, CashReg, Adv and Neg variants, each with a report
 * name, default report, print preview and default printer string. It refers to its document type
 * by the int AnDocTypeQid rather than by a doc type string, and it carries a TPaSetDocType
 * navigation.
 */
using System;

using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class TPaSetDocTypeWorkingPlace
{
    public string AcWorkingPlace { get; set; }

    public string AcName { get; set; }

    public string AcComputer { get; set; }

    public int AnDocTypeQid { get; set; }

    /// <summary>
    /// No ForeignKey attribute is declared on this navigation, and its initializer sets null with
    /// the null-forgiving operator, so it holds no object until it is set or loaded.
    /// </summary>
    public TPaSetDocType TPaSetDocTypeNavigation { get; set; } = null!;

    public string AcDefaultReport { get; set; }

    public string AcReportName { get; set; }

    public string AcPrintPreview { get; set; }

    public string AcDefaultPrinter { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public int AnQid { get; set; }

    public bool AbPrintInvOnDiffPrint { get; set; }

    public string AcInvReportName { get; set; }

    public string AcInvDefaultReport { get; set; }

    public string AcInvPrintPreview { get; set; }

    public string AcInvDefaultPrinter { get; set; }

    public string AcCashRegReportName { get; set; }

    public string AcCashRegDefaultReport { get; set; }

    public string AcCashRegPrintPreview { get; set; }

    public string AcCashRegDefaultPrinter { get; set; }

    public string AcAdvReportName { get; set; }

    public string AcAdvDefaultReport { get; set; }

    public string AcAdvPrintPreview { get; set; }

    public string AcAdvDefaultPrinter { get; set; }

    public string AcNegDefaultReport { get; set; }

    public string AcNegReportName { get; set; }

    public string AcNegPrintPreview { get; set; }

    public string AcNegDefaultPrinter { get; set; }
}
