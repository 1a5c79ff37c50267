/*
 * Holds one amount row for a worker in a currency on a date, with paid, prepaid and returned
 * figures.
 */
namespace LanreVex.WebApiDomain.Models.TravelOrders;

public class VHrTrvlValueRet
{
    public string AcCurrency { get; set; }
    public string AcWorker { get; set; } = null!;
    public DateTime? AdDate { get; set; }
    public decimal? AnAmount { get; set; }
    public decimal? AnPayed { get; set; }
    public decimal? AnPrePayed { get; set; }
    public decimal? AnReturned { get; set; }
    public string AcDoc { get; set; }
    /// <summary>
    /// AcWorker and AcLnkType use null! but still start as null.
    /// </summary>
    public string AcLnkType { get; set; } = null!;
}
