/*
 * Lists, reads, adds, updates and deletes vehicles, and serves neighbour and support-vehicle
 * lookups. Each action first checks read, write or delete rights on two permission keys through
 * IUserAuthV2Service and answers 403 if either key lacks that right. Listing, reading, updating,
 * deleting and neighbour lookup go through IVehicleV2Manager with VehicleV2 models. Adding and the
 * support lookup use IVehicleManager with the Vehicle type. Update and add call IUnitOfWork.Save
 * and then read the vehicle back by inventory number for the response.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Services.v2;

namespace LanreVex.WebApi.Controllers.v2;

[Route("api/v2/vehicles")]
public class VehiclesV2Controller : PantheonController
{
	private readonly IVehicleV2Manager _vehicleV2Manager;
	private readonly IVehicleManager _vehicleManager;
	private readonly IUnitOfWork _unitOfWork;
    private readonly IUserAuthV2Service _userAuthService;

    public VehiclesV2Controller(IUnitOfWork unitOfWork, IVehicleV2Manager vehicleV2Manager,
        IVehicleManager vehicleManager, IUserAuthV2Service userAuthService)
    {
        _unitOfWork = unitOfWork;
		_vehicleV2Manager = vehicleV2Manager;
		_vehicleManager = vehicleManager;
        _userAuthService = userAuthService;
    }

    [HttpGet]
    public ActionResult<PagedResult<VehicleV2>> GetVehicles([FromQuery] PagedRequest pagedRequest)
	{
        if (!CanAccess())
            return StatusCode(StatusCodes.Status403Forbidden);

        return _vehicleV2Manager.Get(pagedRequest);
    }

    [HttpPut]
	public ActionResult<VehicleV2> UpdateVehicle(VehicleV2 vehicle)
	{
        if (!CanUpdate())
            return StatusCode(StatusCodes.Status403Forbidden);

		// The vehicle must exist before validation runs, so an unknown inventory number gives 404
		// even when the body is also invalid.
		var existing = _vehicleV2Manager.GetVehicle(vehicle.InventNum);
		if (existing == null)
		{
			return NotFound();
		}

		var validationMessages = _vehicleV2Manager.ValidateModel(vehicle);
		if (validationMessages.IsNonEmpty())
		{
			return UnprocessableEntity(validationMessages);
		}

		// Save runs after Update. The response is then read again by inventory number, not taken
		// from the object Update returns.
		var updatedVehicle = _vehicleV2Manager.Update(vehicle, UserClaimsHelper.Id(User));

		_unitOfWork.Save();

		return _vehicleV2Manager.GetVehicle(vehicle.InventNum);
	}

	[HttpDelete]
	public ActionResult<StatusResponse> DeleteVehicle(string inventNum)
	{
        if (!CanDelete())
            return StatusCode(StatusCodes.Status403Forbidden);

		var result = _vehicleV2Manager.Delete(inventNum, UserClaimsHelper.Id(User));

		return result;
	}

	[HttpGet]
	[Route("neighbour")]
	public ActionResult<string?> GetNeighbour(string inventNum, bool isPrevious = true)
	{
        if (!CanAccess())
            return StatusCode(StatusCodes.Status403Forbidden);

		return _vehicleV2Manager.GetNeighbourVehicle(inventNum, isPrevious);
	}

	[HttpGet]
	[Route("get-last-added-vehicle")]
	public ActionResult<VehicleV2?> GetLastAddedVehicle()
	{
        if (!CanAccess())
            return StatusCode(StatusCodes.Status403Forbidden);

        var vehicle = _vehicleV2Manager.GetLastAddedVehicle();

		if (vehicle == null)
		{
			return NotFound();
		}
			
		return vehicle;
	}

	[HttpGet("{inventNumber}")]
	public ActionResult<VehicleV2> GetVehicle(string inventNumber)
	{
        if (!CanAccess())
            return StatusCode(StatusCodes.Status403Forbidden);

        var vehicle = _vehicleV2Manager.GetVehicle(inventNumber);
        if (vehicle == null)
		{
			return NotFound();
		}

		return vehicle;
	}

	[HttpPost]
	public ActionResult<Vehicle> AddVehicle(Vehicle vehicle)
	{
        if (!CanUpdate())
            return StatusCode(StatusCodes.Status403Forbidden);

        var validationMessages = _vehicleManager.ValidateModel(vehicle);
		if (validationMessages.IsNonEmpty())
		{
			return UnprocessableEntity(validationMessages);
		}

		// After Save, the added entity's AcInventNum is used to read back the stored vehicle for
		// the response.
		var addedVehicle = _vehicleManager.Add(vehicle, UserClaimsHelper.Id(User));

		_unitOfWork.Save();

		return _vehicleManager.GetVehicle(addedVehicle.AcInventNum);
	}

	[HttpGet("lookup-items/support")]
	public ActionResult<IEnumerable<LookupItemResponse>> GetSupportVehicleLookupItems(string keywords = "")
	{
        if (!CanAccess())
            return StatusCode(StatusCodes.Status403Forbidden);

        // At most 100 matches are taken and materialized, then wrapped with AsQueryable for
        // ToSupportLookupItems. When no keywords are given, an empty string is passed.
        var supportVehicles = _vehicleManager.GetSupportVehicles(keywords).Take(100).ToList();

		var lookupItems = supportVehicles.AsQueryable().ToSupportLookupItems().ToList();

		return lookupItems;
	}

    private bool CanAccess()
    {
        // Both keys must grant read rights. CanUpdate and CanDelete below require the same pair
        // with write and delete rights.
        return _userAuthService.CanRead("HRSIF") &&
               _userAuthService.CanRead("HRSIFTRVLVOZILA");
    }

    private bool CanUpdate()
    {
        return _userAuthService.CanWrite("HRSIF") &&
               _userAuthService.CanWrite("HRSIFTRVLVOZILA");
    }

    private bool CanDelete()
    {
        return _userAuthService.CanDelete("HRSIF") &&
               _userAuthService.CanDelete("HRSIFTRVLVOZILA");
    }
}
