/*
 * Passes vehicle operations for the back office on to the remote API with the current user's
 * token, mostly through the typed vehicles client. The dropdown list comes through the generic
 * helper and is reworked before it is returned. For each dropdown item, two flag properties are
 * rewritten by reflection from raw flags to localized yes/no text, and the item's label is then
 * extended with both translated values. Deleting a single vehicle first marks it inactive and then
 * sends it.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class VehiclesService : IVehiclesService
    {
        private readonly IPantheonApiVehiclesClient _pantheonApiVehiclesClient;
        private readonly IPantheonApiHelper _pantheonApiHelper;

        public VehiclesService(IPantheonApiVehiclesClient pantheonApiVehiclesClient, IPantheonApiHelper pantheonApiHelper)
        {
            _pantheonApiVehiclesClient = pantheonApiVehiclesClient;
            _pantheonApiHelper = pantheonApiHelper;

        }

        public async Task<DataTablesResponse<Vehicle>> GetVehiclesAsync(PagedRequest pagedRequest, VehiclesGridFilterModel filterModel)
        {
            var vehiclesResult = await _pantheonApiVehiclesClient.GetVehiclesAsync(CurrentUser.PantheonWebApiToken, pagedRequest);
            // No extra data is attached to the grid response, unlike grids that report totals.
            return DataTablesHelper.GenerateDataTablesResponse<Vehicle, Vehicle>(vehiclesResult, filterModel, null);
        }

        public async Task<Vehicle> CreateVehicle(Vehicle vehicle)
        {
            return await _pantheonApiVehiclesClient.AddVehicleAsync(CurrentUser.PantheonWebApiToken, vehicle);
        }

        public async Task<Vehicle> UpdateVehicleAsync(Vehicle vehicle)
        {
            // The update is routed by the vehicle's InventNum, so that value must be set on the
            // object.
            return await _pantheonApiVehiclesClient.UpdateVehicleAsync(CurrentUser.PantheonWebApiToken, vehicle.InventNum, vehicle);
        }

        public async Task<Vehicle> DeleteVehicleAsync(Vehicle vehicle)
        {
            // The flag is set on the caller's object before the request, so that object shows
            // inactive even if the API call fails.
            vehicle.IsActive = false;
            return await _pantheonApiVehiclesClient.DeleteVehicleAsync(CurrentUser.PantheonWebApiToken, vehicle.InventNum, vehicle);
        }

        public async Task<Vehicle> DeleteVehiclesAsync(string[] inventNums)
        {
            return await _pantheonApiVehiclesClient.DeleteVehiclesAsync(CurrentUser.PantheonWebApiToken, inventNums);
        }

        public async Task<Vehicle> GetVehicleAsync(string inventNumber)
        {
            return await _pantheonApiVehiclesClient.GetVehicleAsync(CurrentUser.PantheonWebApiToken, inventNumber);
        }

        public async Task<IEnumerable<LookupItemResponse>> GetSupportVehiclesLookupItemsAsync(string searchTerm)
        {
            return await _pantheonApiVehiclesClient.GetSupportVehicleAsync(CurrentUser.PantheonWebApiToken, searchTerm);
        }
		
        public async Task<Vehicle> GetVehicleByRegNoAsync(string carRegNo)
        {
            return await _pantheonApiVehiclesClient.GetVehicleByCarRegAsync(CurrentUser.PantheonWebApiToken, carRegNo);
        }

        public async Task<IEnumerable<VehicleLookupItem>> VehiclesDropdownValues(string searchTerm, string filterBy)
        {
            var vehicles = await _pantheonApiHelper.GetAsync<IEnumerable<VehicleLookupItem>>(CurrentUser.PantheonWebApiToken, "/v1/vehicles/vehicles-items",new { searchTerm, filterBy });
            // Each item is changed in place. The flags must be translated before the label is
            // formatted: Text "AB-123" with IsCompanyCar "T" and IsRentedCar "F" becomes "AB-123 |
            // <yes text> | <no text>".
            foreach (var vehicle in vehicles)
            {
                CharFlagToTranslation(vehicle, nameof(vehicle.IsCompanyCar));
                CharFlagToTranslation(vehicle, nameof(vehicle.IsRentedCar));
                vehicle.Text = string.Format("{0} | {1} | {2}", vehicle.Text, vehicle.IsCompanyCar, vehicle.IsRentedCar);
            }
            return vehicles;
        }
        
        public async Task<bool> CheckIfVehicleExists(string carRegNo, string inventNumber)
        {
            return await _pantheonApiVehiclesClient.CheckIfVehicleExists(CurrentUser.PantheonWebApiToken, carRegNo, inventNumber);
        }

        /// <summary>
        /// Looks up the property by name and does nothing if it is not found. The value is cast to
        /// string, so the property must be string-typed. Only exactly "T" maps to Yes; null, "t" or
        /// any other value maps to No, so running this twice on the same item would turn an already
        /// translated Yes into No.
        /// </summary>
        private void CharFlagToTranslation(VehicleLookupItem vehicle, string propertyName)
        {
            var type = vehicle.GetType();
            var pi = type.GetProperty(propertyName);
            if (pi != null)
            {
                var flag = (string)pi.GetValue(vehicle);
                var val = flag == "T" ? Localizer.Loc.Yes : Localizer.Loc.No;
                pi.SetValue(vehicle, val);
            }
        }
    }
}
