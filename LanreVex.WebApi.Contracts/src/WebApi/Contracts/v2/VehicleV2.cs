/*
 * Describes one vehicle: inventory number, name, registration numbers, type flags, activity and
 * audit dates. CreatedDate and ModifiedDate are non-nullable, so unset ones hold
 * DateTime.MinValue.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2;

public class VehicleV2
{
    public string InventNum { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public bool IsCompanyCar { get; set; }
    public bool IsFixedAsset { get; set; }
    public bool IsSupportVehicle { get; set; }
    public string CarRegNo { get; set; } = string.Empty;
    public string SuppCarRegNo { get; set; } = string.Empty;
    public string Note { get; set; } = string.Empty;
    public bool IsActive { get; set; }
    /// <summary>
    /// The type and ownership flags are independent booleans, so all may be false or several true
    /// at once.
    /// </summary>
    public bool IsRented { get; set; }
    public string? InsertedFrom { get; set; }
    public DateTime CreatedDate { get; set; }
    public DateTime ModifiedDate { get; set; }
    public string? Icon { get; set; }
}
