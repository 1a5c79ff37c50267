/*
 * A vehicle record with its InventNum, name, company-car, fixed-asset and support flags,
 * registration and support registration numbers, note, active and rented flags, source and
 * timestamps.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class Vehicle
    {
        public string InventNum { get; set; }
        public string Name { get; set; }
        public bool IsCompanyCar { get; set; }
        public bool IsFixedAsset { get; set; }
        public bool IsSupportVehicle { get; set; }
        public string CarRegNo { get; set; }
        public string SuppCarRegNo { get; set; }
        public string Note { get; set; }
        public bool IsActive { get; set; }
        public bool IsRented { get; set; }
        public string InsertedFrom { get; set; }
        /// <summary>
        /// CreatedDate and ModifiedDate are non-nullable, so an unset one reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
