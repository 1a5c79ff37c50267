/*
 * Declares asynchronous vehicle operations for a paged, filtered grid, single-record create, read,
 * update and delete, bulk deletion, lookup and dropdown sources, and an existence check.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IVehiclesService
    {
        #region '-- View Methods --'

        Task<DataTablesResponse<Vehicle>> GetVehiclesAsync(PagedRequest pagedRequest, VehiclesGridFilterModel filterModel);
        Task<Vehicle> CreateVehicle(Vehicle vehicle);
        Task<Vehicle> UpdateVehicleAsync(Vehicle vehicle);
        /// <summary>
        /// Vehicles can be fetched either by inventNumber here or by carRegNo below.
        /// </summary>
        Task<Vehicle> GetVehicleAsync(string inventNumber);
        Task<Vehicle> DeleteVehicleAsync(Vehicle vehicle);
        Task<IEnumerable<LookupItemResponse>> GetSupportVehiclesLookupItemsAsync(string searchTerm);
        Task<Vehicle> GetVehicleByRegNoAsync(string carRegNo);
        /// <summary>
        /// Takes an array of inventNums yet yields a single Vehicle.
        /// </summary>
        Task<Vehicle> DeleteVehiclesAsync(string[] inventNums);
        Task<IEnumerable<VehicleLookupItem>> VehiclesDropdownValues(string searchTerm = "", string filterBy = "");
        /// <summary>
        /// Checks against both carRegNo and inventNumber together, returning only a boolean.
        /// </summary>
        Task<bool> CheckIfVehicleExists(string carRegNo, string inventNumber);

        #endregion
    }
}
