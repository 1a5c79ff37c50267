/*
 * Holds a second row of settings as plain auto-properties: four URL strings, nullable insert and
 * change stamps, more nullable strings and a date, and two non-nullable numbers, AnQid and
 * AnMaxCashPayment.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class THeSetParam2
{
    public int AnQid { get; set; }

    // Produkční URL VATSI
    public string? AcUrlvatsiprod { get; set; }

    // Testovací URL VATSI
    public string? AcUrlvatsitest { get; set; }

    // Produkční URL VATSI PORTAL
    public string? AcUrlvatsiprodPortal { get; set; }

    // Testovací URL VATSI PORTAL
    public string? AcUrlvatsitestPortal { get; set; }

    //***** systémové pole *****
    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public string? AcVatinDateDocDb { get; set; }

    public string? AcDocTypeFiscalisation { get; set; }

    public DateTime? AdDefaultDuplicateDate { get; set; }

    public string? AcOrderItemUseTempTbl { get; set; }

    public string? AcAdvancePaymentMsg { get; set; }

    public string? AcFillRefNo { get; set; }

    public string? AcFiscaliseTip { get; set; }

    /// <summary>
    /// Non-nullable decimal, so it is 0 until assigned and cannot be left unset; a reader cannot
    /// tell a deliberately stored 0 from a value that was never set.
    /// </summary>
    public decimal AnMaxCashPayment { get; set; }
}
