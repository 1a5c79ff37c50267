/*
 * Stores one numbered line under a THeSetItem, reached through AcIdent, with quantities, a child
 * ident and nullable numeric values.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class THeSetProdSt
{
    // Skladový kód finálního výrobku
    public string AcIdent { get; set; } = null!;

    /// <summary>
    /// Declared non-nullable but initialised with null!, so it is null until it is assigned or
    /// loaded.
    /// </summary>
    [ForeignKey("AcIdent")]
    public THeSetItem AcIdentNavigation { get; set; } = null!;

    // Pořadové číslo položky
    public int AnNo { get; set; }

    public string? AcIdentChild { get; set; }

    // Množství
    public decimal AnQty { get; set; }

    // Měrná jednotka
    public string? AcUm { get; set; }

    // Ztráty
    public decimal AnWasteQty { get; set; }

    //***** systémové pole *****
    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    // Poznámka
    public string? AcNote { get; set; }

    /// <summary>
    /// AnDiscRtprice is decimal? while AnPrcValue and AnRebate are double?, so combining them needs
    /// explicit casts.
    /// </summary>
    public decimal? AnDiscRtprice { get; set; }

    public double? AnPrcValue { get; set; }

    public int AnQid { get; set; }

    public double? AnRebate { get; set; }
}
