/*
 * Declares the client contract for vehicles: keyword search, paged list, lookup by key or
 * registration, add, update, delete one or many, support-vehicle lookup, and an existence check by
 * registration and inventory number.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiVehiclesClient
   {
      Task<IEnumerable<Vehicle>> GetVehicles(string token, string keywords);
      Task<PagedResult<Vehicle>> GetVehiclesAsync(string token, PagedRequest pagedRequest);
      Task<Vehicle> GetVehicleAsync(string token, string key);
      Task<Vehicle> AddVehicleAsync(string token, Vehicle vehicle);
      Task<Vehicle> UpdateVehicleAsync(string token, string key, Vehicle vehicle);
      /// <summary>
      /// Deleting returns a Vehicle, and DeleteVehiclesAsync also returns a single Vehicle even
      /// when given several keys.
      /// </summary>
      Task<Vehicle> DeleteVehicleAsync(string token, string key, Vehicle vehicle);
      Task<IEnumerable<LookupItemResponse>> GetSupportVehicleAsync(string token, string key);
      Task<Vehicle> GetVehicleByCarRegAsync(string token, string carReg);
      Task<Vehicle> DeleteVehiclesAsync(string token, string[] keys);
      Task<bool> CheckIfVehicleExists(string token, string carReg, string inventNumber);
   }
}
