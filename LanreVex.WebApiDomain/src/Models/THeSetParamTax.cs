/*
 * Links one row of tax settings to up to four THeSetTax rows, each through a nullable string key
 * paired with a nullable navigation that [ForeignKey] binds to that key by name.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class THeSetParamTax
{
    public int AnQid { get; set; }

    // Typ zboží
    public string? AcGoodsType { get; set; }

    // Způsob nakupování/prodeje
    public string? AcWayOfSale { get; set; }

    // Sazba pro zboží
    public string? AcTaxTypeGoods { get; set; }

    /// <summary>
    /// The ForeignKey string must match the key property's name exactly, so renaming
    /// AcTaxTypeGoods, or any of the other three keys, without changing its attribute breaks the
    /// link.
    /// </summary>
    [ForeignKey("AcTaxTypeGoods")]
    public THeSetTax? AcTaxTypeGoodsNavigation { get; set; }

    // Sazba pro služby
    public string? AcTaxTypeService { get; set; }

    [ForeignKey("AcTaxTypeService")]
    public THeSetTax? AcTaxTypeServiceNavigation { get; set; }

    //***** systémové pole *****
    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    // Sazba pro zboží jako služba
    public string? AcTaxTypeGoodsAsService { get; set; }

    [ForeignKey("AcTaxTypeGoodsAsService")]
    public THeSetTax? AcTaxTypeGoodsAsServiceNavigation { get; set; }

    // Sazba pro služba jako zboží
    public string? AcTaxTypeServiceAsGoods { get; set; }

    [ForeignKey("AcTaxTypeServiceAsGoods")]
    public THeSetTax? AcTaxTypeServiceAsGoodsNavigation { get; set; }
}
