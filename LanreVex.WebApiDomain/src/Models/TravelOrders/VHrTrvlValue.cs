/*
 * Holds one value row per sequence and key in a currency, with nullable decimal amounts and three
 * calculated fields.
 */
namespace LanreVex.WebApiDomain.Models.TravelOrders;

public class VHrTrvlValue
{
    public string AcSequence { get; set; } = null!;
    public string AcKey { get; set; } = null!;
    public string AcCurrency { get; set; } = null!;
    public decimal? AnMileage { get; set; }
    public decimal? AnDailyAllow { get; set; }
    public decimal? AnExpenses { get; set; }
    public decimal? AnReturned { get; set; }
    /// <summary>
    /// CalcZaIzplacilo is a double while the other amounts are decimal, so mixing them in
    /// arithmetic needs an explicit conversion.
    /// </summary>
    public decimal? CalcSKUPAJ { get; set; }
    public double? CalcZaIzplacilo { get; set; }
    public string CalcDokument { get; set; }
}
