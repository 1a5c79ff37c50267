/*
 * Endpoints for the vehicle register: a paged list, single lookup, neighbour navigation, last
 * added vehicle, add, update, delete, and a support-vehicle lookup. Each action first needs the
 * matching read, write or delete right on both "HRSIF" and "HRSIFTRVLVOZILA", and returns 403
 * otherwise. Reads, update and delete go through the v2 manager with the VehicleV2 shape. Add and
 * the support lookup use IVehicleManager with the Vehicle shape. Add and update validate the model
 * first, returning 422 with the messages, then commit through the unit of work and read the stored
 * vehicle back for the response.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiLibs.Validations;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2
{
    [Route("api/v2/vehicles")]
    public class VehiclesV2Controller : PantheonController
    {
        private readonly IVehicleV2Manager _vehicleV2Manager;
        private readonly IVehicleManager _vehicleManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IUserAuthV2Service _userAuthService;

        public VehiclesV2Controller(
            IUnitOfWork unitOfWork,
            IVehicleV2Manager vehicleV2Manager,
            IVehicleManager vehicleManager,
            IUserAuthV2Service userAuthService)
        {
            _unitOfWork = unitOfWork;
            _vehicleV2Manager = vehicleV2Manager;
            _vehicleManager = vehicleManager;
            _userAuthService = userAuthService;
        }
        [HttpGet]
        public ActionResult<PagedResult<VehicleV2>> GetVehicles([FromQuery]PagedRequest pagedRequest)
        {
            if (!CanAccess())
                return StatusCode(403);

            return _vehicleV2Manager.Get(pagedRequest);
        }

        [HttpPut]
        public ActionResult<VehicleV2> UpdateVehicle(VehicleV2 vehicle)
        {
            if (!CanUpdate())
                return StatusCode(403);

            // The vehicle must already exist under its InventNum, so an unknown number gives 404
            // before validation runs.
            var dbVehicle = _vehicleV2Manager.GetVehicle(vehicle.InventNum);

            if (dbVehicle == null)
                return NotFound();

            IEnumerable<ValidationMessage> validationMessages = _vehicleV2Manager.ValidateModel(vehicle);

            // With any validation message, nothing is written and the messages are returned with
            // 422.
            if (validationMessages.IsNonEmpty())
                return UnprocessableEntity(validationMessages);

            var updated = _vehicleV2Manager.Update(vehicle, UserClaimsHelper.Id(User));

            // Update only stages the change. Without Save, the re-read below would not see the
            // committed data.
            _unitOfWork.Save();

            // The vehicle is read back rather than echoing the request, so the response shows the
            // stored state.
            return _vehicleV2Manager.GetVehicle(vehicle.InventNum);
        }

        [HttpDelete]
        public ActionResult<StatusResponse> DeleteVehicle(string inventNum)
        {
            if (!CanDelete())
                return StatusCode(403);

            // Unlike add and update, this action calls no Save. The manager's StatusResponse is
            // returned as it is.
            var response = _vehicleV2Manager.Delete(inventNum, UserClaimsHelper.Id(User));

            return response;
        }

        [HttpGet]
        [Route("neighbour")]
        public ActionResult<string> GetNeighbour(string inventNum, bool isPrevious = true)
        {
            if (!CanAccess())
                return StatusCode(403);

            // isPrevious defaults to true. The result is a string from the manager, not a vehicle
            // object.
            return _vehicleV2Manager.GetNeighbourVehicle(inventNum, isPrevious);
        }
        
        [HttpGet]
        [Route("get-last-added-vehicle")]
        public ActionResult<VehicleV2> GetLastAddedVehicle()
        {
            if (!CanAccess())
                return StatusCode(403);

            var vehicle = _vehicleV2Manager.GetLastAddedVehicle();

            if (vehicle == null)
                return NotFound();

            return vehicle;
        }

        [HttpGet("{inventNumber}")]
        public ActionResult<VehicleV2> GetVehicle(string inventNumber)
        {
            if (!CanAccess())
                return StatusCode(403);

            var vehicle = _vehicleV2Manager.GetVehicle(inventNumber);

            if (vehicle == null)
                return NotFound();

            return vehicle;
        }
        
        [HttpPost]
        public ActionResult<Vehicle> AddVehicle(Vehicle vehicle)
        {
            if (!CanUpdate())
                return StatusCode(403);

            IEnumerable<ValidationMessage> validationMessages = _vehicleManager.ValidateModel(vehicle);

            if (validationMessages.IsNonEmpty())
                return UnprocessableEntity(validationMessages);

            // Add returns an entity whose AcInventNum is used after Save to read the new vehicle
            // back.
            var newId = _vehicleManager.Add(vehicle, UserClaimsHelper.Id(User));

            _unitOfWork.Save();

            return _vehicleManager.GetVehicle(newId.AcInventNum);
        }
        
        [HttpGet("lookup-items/support")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetSupportVehicleLookupItems(string  keywords = "")
        {
            if (!CanAccess())
                return StatusCode(403);

            // At most 100 support vehicles are converted to lookup items.
            return _vehicleManager.GetSupportVehicles(keywords).Take(100).ToSupportLookupItems().ToList();
        }
        
        /// <summary>
        /// Read access needs both codes. Missing either one denies the request.
        /// </summary>
        private bool CanAccess()
        {
            return _userAuthService.CanRead("HRSIF")
                   && _userAuthService.CanRead("HRSIFTRVLVOZILA");
        }

        private bool CanUpdate()
        {
            return _userAuthService.CanWrite("HRSIF")
                   && _userAuthService.CanWrite("HRSIFTRVLVOZILA");
        }
        
        private bool CanDelete()
        {
            return _userAuthService.CanDelete("HRSIF")
                   && _userAuthService.CanDelete("HRSIFTRVLVOZILA");
        }
    }
}
