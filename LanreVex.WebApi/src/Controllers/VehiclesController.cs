/*
 * Vehicle endpoints over IVehicleManager: paged listing, lookup by inventory number or
 * registration, an existence check, create, update, bulk delete and two search lists capped at 100
 * items. Create and update follow a fixed order. They validate through the manager, apply the
 * change with the caller's id from UserClaimsHelper, and commit through the unit of work. They
 * then reload the vehicle by inventory number, so the response comes from a fresh lookup rather
 * than the request body.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/vehicles")]
    public class VehiclesController : PantheonController
    {
        private readonly IVehicleManager _vehicleManager;
        /// <summary>
        /// Commits the writes made through the manager; Save is called after Add and Update.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public VehiclesController(IUnitOfWork unitOfWork, IVehicleManager vehicleManager)
        {   
            _unitOfWork = unitOfWork;
            _vehicleManager = vehicleManager;
        }

        [HttpGet]
        public ActionResult<PagedResult<Vehicle>> GetVehicles(
            [FromQuery] PagedRequest pagedRequest)
        {
            return _vehicleManager.Get(pagedRequest);
        }

        [HttpGet("{inventNumber}")]
        public ActionResult<Vehicle> GetVehicle(string inventNumber)
        {
            return _vehicleManager.GetVehicle(inventNumber);
        }

        [HttpGet("car-reg/{carReg}")]
        public ActionResult<Vehicle> GetVehicleByCarReg(string carReg)
        {
            return _vehicleManager.GetVehicleByCarReg(carReg);
        }

        /// <summary>
        /// Both values are path segments, so neither may be empty for this route to match.
        /// </summary>
        [HttpGet("check-if-exists/{carRegNo}/{inventNumber}")]
        public ActionResult<bool> CheckIfVehicleExists(string carRegNo, string inventNumber)
        {
            return _vehicleManager.CheckIfVehicleExists(carRegNo, inventNumber);
        }

        [HttpPost]
        public ActionResult<Vehicle> AddVehicle(Contracts.Vehicle vehicle)
        {
            // Validation runs before any write; a non-empty message set returns 422 with the
            // messages as the body, and nothing is added or saved.
            var validationMessages = _vehicleManager.ValidateModel(vehicle);
            if (validationMessages.IsNonEmpty())
            {
                return UnprocessableEntity(validationMessages);
            }   
            
            var addedModel = _vehicleManager.Add(vehicle, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            // Looks up by the added entity's inventory number after saving, so the response
            // reflects the manager's view rather than the posted contract.
            return _vehicleManager.GetVehicle(addedModel.AcInventNum);
        }

        [HttpPut]
        public ActionResult<Vehicle> UpdateVehicle(Contracts.Vehicle vehicle)
        {
            // Existence is checked before validation, so an unknown inventory number yields 404
            // even when the body is also invalid.
            var fleetVehicle = _vehicleManager.GetVehicle(vehicle.InventNum);
            if (fleetVehicle == null)
            {
                return NotFound();
            }
            
            var validationMessages = _vehicleManager.ValidateModel(vehicle);
            if (validationMessages.IsNonEmpty())
            {
                return UnprocessableEntity(validationMessages);
            }  
            
            var updatedModel = _vehicleManager.Update(vehicle, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            return _vehicleManager.GetVehicle(vehicle.InventNum);
        }

        /// <summary>
        /// The whole list of inventory numbers from the body goes to the manager in one call,
        /// together with the caller's id.
        /// </summary>
        [HttpPut("delete-list")]
        public ActionResult DeleteVehicle([FromBody] IEnumerable<string> inventNums)
        {
            _vehicleManager.Delete(inventNums, UserClaimsHelper.Id(User));
            
            return Ok();
        }

        [HttpGet("lookup-items/support")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetSupportVehicleLookupItems(string keywords = "")
        {
            // At most 100 matches are converted to lookup items; an empty keywords string is
            // passed to the manager as is.
            return _vehicleManager.GetSupportVehicles(keywords).Take(100).ToSupportLookupItems().ToList();
        }

        [HttpGet("vehicles-items")]
        public ActionResult<IEnumerable<VehicleLookupItem>> GetVehiclesItems(string searchTerm = "", string filterBy = "")
        {
            var vehicles = _vehicleManager.Get(searchTerm).Take(100);

            // Key is the registration number and Text joins registration and name, e.g.
            // registration AB123 and name Van give "AB123 | Van".
            var items = vehicles.Select(x => new VehicleLookupItem()
            {
                Key = x.AcCarRegNo,
                Text = string.Format("{0} | {1}", x.AcCarRegNo, x.AcName),
                IsCompanyCar = x.AcCompanyCar,
                IsRentedCar = x.AcIsRented,
            });
            
            return items.ToList();
        }
    }
}
