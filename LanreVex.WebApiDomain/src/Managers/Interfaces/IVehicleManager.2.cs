using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Company vehicles stored as THeFa rows and exchanged as the Vehicle model. Single lookups by
    /// inventory number or registration return null when nothing is found. Delete accepts many ids
    /// in one call. ValidateModel reports problems as messages instead of throwing, so it should
    /// run before Add or Update. CheckIfVehicleExists accepts a null for either number; the caller
    /// decides whether one or both are given.
    /// </summary>
    public interface IVehicleManager
    {
        /// <summary>
        /// Used for adding new inventory vehicle
        /// </summary>
        /// <param name="vehicle">Vehicle</param>
        /// <param name="userId">Current user id</param>
        /// <returns>Added THeFa</returns>
        THeFa Add(Vehicle vehicle, int userId);

        /// <summary>
        /// Used to edit inventory vehicle
        /// </summary>
        /// <param name="vehicle">Vehicle</param>
        /// <param name="userId">Current user id</param>
        /// <returns>Edited THeFa</returns>
        THeFa Update(Vehicle vehicle, int userId);

        /// <summary>
        /// Gets vehicle by identifier
        /// </summary>
        /// <param name="inventNumber">Inventnumber</param>
        /// <returns>Vehicle</returns>
        Vehicle? GetVehicle(string inventNumber);

        /// <summary>
        /// Gets vehicle by carReg
        /// </summary>
        /// <param name="carReg">Registration number</param>
        /// <returns>Vehicle</returns>
        Vehicle? GetVehicleByCarReg(string carReg);

        /// <summary>
        /// Retrieves company vehicles
        /// </summary>
        /// <param name="keywords">Keywords</param>
        /// <returns>Company vehicles</returns>
        IQueryable<THeFa> Get(string keywords);

        /// <summary>
        /// Retrieves company support vehicles. Support vehicles are FALLback, or post
        /// </summary>
        /// <param name="keywords">Keywords</param>
        /// <returns>Company support vehicles</returns>
        IQueryable<THeFa> GetSupportVehicles(string keywords);

        /// <summary>
        /// Retrieves company vehicles with paged result
        /// </summary>
        /// <param name="pagedRequest">Page request</param>
        /// <returns>Paged result</returns>
        PagedResult<Vehicle> Get(PagedRequest pagedRequest);

        /// <summary>
        /// Deletes vehicles
        /// </summary>
        /// <param name="ids">Ids, multi values</param>
        /// <param name="userId">Current user id</param>
        void Delete(IEnumerable<string> ids, int userId);

        /// <summary>
        /// Validates wheter model is correct (CarReg format)
        /// </summary>
        /// <param name="vehicle">Vehicle</param>
        IEnumerable<LanreVex.WebApiLibs.Validations.ValidationMessage> ValidateModel(Vehicle vehicle);

        /// <summary>
        /// Retrieves company vehicles for dropdown filter
        /// </summary>
        /// <returns>Vehicle list</returns>
        List<Vehicle> GetFilterDropdownData();

        /// <summary>
        /// Checks if the vehicle exists with carRegNo and inventRegNo. Checks with the one or, if needed with both using the AND (UI shoul do that before calling this
        /// </summary>
        /// <param name="carRegNo">Registration number for a vehicle</param>
        /// <param name="inventNumber">Inventory number for a vehicle</param>
        /// <returns>True if the vechicle with these properties exists, otherwise false</returns>
        bool CheckIfVehicleExists(string? carRegNo, string? inventNumber);
    }
}
