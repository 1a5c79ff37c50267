using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Vehicle maintenance with paging, lookups and validation.
	/// </summary>
	public interface IVehicleManager
	{
		/// <summary>
		/// Dodaje vozilo
		/// </summary>
		THeFa Add(Vehicle vehicle, int userId);
		
		/// <summary>
		/// Uređuje vozilo
		/// </summary>
		THeFa Update(Vehicle vehicle, int userId);

		/// <summary>
		/// Vraća vozilo
		/// </summary>
		Vehicle GetVehicle(string inventNumber);

		/// <summary>
		/// Vraća vozilo
		/// </summary>
		Vehicle GetVehicleByCarReg(string carReg);

		/// <summary>
		/// Vraća listu vozila
		/// </summary>
		IQueryable<THeFa> Get(string keywords);

		/// <summary>
		/// Vraća listu potpornih vozila
		/// </summary>
		IQueryable<THeFa> GetSupportVehicles(string keywords);

		/// <summary>
		/// Vraća listu vozila sa straničenjem
		/// </summary>
		PagedResult<Vehicle> Get(PagedRequest pagedRequest);

		/// <summary>
		/// Brisanje vozila
		/// </summary>
		void Delete(IEnumerable<string> ids, int userId);

		/// <summary>
		/// Returns validation messages so callers can check a vehicle before Add or Update.
		/// </summary>
		IEnumerable<ValidationMessage> ValidateModel(Vehicle vehicle);

		/// <summary>
		/// Dropdown data returned as a materialized list.
		/// </summary>
		List<Vehicle> GetFilterDropdownData();
	}
}
