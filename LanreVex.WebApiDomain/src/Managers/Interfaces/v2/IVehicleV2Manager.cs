/*
 * Declares vehicle operations: a paged listing, a fetch by inventory number, validation, update
 * and delete tied to a user id, and neighbour navigation. ValidateModel returns validation
 * messages separately from Update. GetNeighbourVehicle returns a string rather than a VehicleV2,
 * and isPrevious chooses its direction.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

public interface IVehicleV2Manager
{
    PagedResult<VehicleV2> Get(PagedRequest pagedRequest);

    THeFa  Update(VehicleV2 vehicle, int userId);

    VehicleV2 GetVehicle(string inventNumber);

    IEnumerable<ValidationMessage> ValidateModel(VehicleV2 vehicle);

    string GetNeighbourVehicle(string inventNum, bool isPrevious);
    VehicleV2 GetLastAddedVehicle();
    StatusResponse Delete(string inventNum, int userId);

}
