using static LanreVex.WebApi.Contracts.TravelOrders.TravelOrdersEnums;
using static LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrdersEnums;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2;

/// <summary>
/// Response for travel order header with calculated and formatted fields from database function.
/// Contains travel order data with pre-calculated km and formatted location address.
/// </summary>
public class TravelOrderHeaderResponse
{
    /// <summary>
    /// Travel order header data.
    /// </summary>
    public TravelOrder Header { get; set; }
    /// <summary>
    /// Starting kilometer reading.
    /// </summary>
    public int StartKm { get; set; }
    /// <summary>
    /// Ending kilometer reading.
    /// </summary>
    public int EndKm { get; set; }
    /// <summary>
    /// Total kilometers traveled (calculated as EndKm - StartKm).
    /// </summary>
    public int TotalKm { get; set; }
    /// <summary>
    /// Formatted start location address (StartLocationNo + StartAddress, or just StartAddress).
    /// </summary>
    public string StartLocationAddress { get; set; }
}
