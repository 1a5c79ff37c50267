/*
 * Handles vehicles in two shapes. Vehicle models are used by the single lookups, paging,
 * validation and dropdown data, while Add, Update and the keyword queries return THeFa rows.
 * ValidateModel yields ValidationMessage items for a Vehicle, and Delete takes a batch of string
 * ids together with a userId.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVehicleManager
    {
        THeFa Add(Vehicle vehicle, int userId);
        THeFa Update(Vehicle vehicle, int userId);
        Vehicle GetVehicle(string inventNumber);
        Vehicle GetVehicleByCarReg(string carReg);
        IQueryable<THeFa> Get(string keywords);
        IQueryable<THeFa> GetSupportVehicles(string keywords);
        /// <summary>
        /// This overload returns a PagedResult of Vehicle, whereas the keyword overload above
        /// returns a THeFa query.
        /// </summary>
        PagedResult<Vehicle> Get(PagedRequest pagedRequest);
        void Delete(IEnumerable<string> ids, int userId);
        IEnumerable<ValidationMessage> ValidateModel(Vehicle vehicle);
        List<Vehicle> GetFilterDropdownData();
        /// <summary>
        /// Takes both a registration number and an inventory number, whereas each single lookup
        /// above takes only one of them.
        /// </summary>
        bool CheckIfVehicleExists(string carRegNo, string inventNumber);
    }
}
