/*
 * Holds one transfer line for a worker: keys, date, currency, nullable decimal amounts and a
 * marked flag.
 */
namespace LanreVex.WebApiDomain.Models.TravelOrders;

public class VHrTrvlTransferItem
{
    public string AcKeyView { get; set; } = null!;
    public string AcKey { get; set; } = null!;
    public string AcWorker { get; set; }
    public DateTime? AdDate { get; set; }
    public string AcCurrency { get; set; }
    /// <summary>
    /// The null! initialisers on these nullable decimals leave them null until a value is set.
    /// </summary>
    public decimal? AnAmount { get; set; } = null!;
    public decimal? AnPayed { get; set; } = null!;
    public decimal? AnPrePayed { get; set; } = null!;
    public decimal? AnReturned { get; set; } = null!;
    public decimal? AnForReturn { get; set; } = null!;
    public string AcMarked { get; set; }
}
