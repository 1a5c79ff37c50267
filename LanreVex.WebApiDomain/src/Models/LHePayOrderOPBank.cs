/*
 * Carries one row with a bank code, priority and blocked flags, a date, several nullable decimal
 * amounts, a currency and a pay-order limit; it has no behaviour.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class LHePayOrderOPBank
{
    /// <summary>
    /// AnNo is a plain int, so a row built without setting it carries 0.
    /// </summary>
    public int AnNo { get; set; }

    public string AcBank { get; set; }

    public string? AcTr { get; set; }

    public string AcPriority { get; set; }

    public string? AcUsePriority { get; set; }

    public DateTime? AdDate { get; set; }

    public decimal? AnZacSt { get; set; }

    public decimal? AnIzplacila { get; set; }

    public decimal? AnStanje { get; set; }

    public string? AcKreiraj { get; set; }

    public decimal? AnSent { get; set; }

    public decimal? AnSelected { get; set; }

    public string? AcBlocked { get; set; }

    public string AcCurrency { get; set; }

    public decimal? AnPayOrdLimit { get; set; }
}
