/*
 * Handles VehicleV2 records keyed by inventNumber. It covers paged listing into a PagedResult,
 * single fetch, update returning a THeFa entity, and validation into ValidationMessage items. It
 * also gives previous/next navigation, the last-added vehicle, and a delete that reports a
 * StatusResponse. Update and Delete both take the acting userId.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVehicleV2Manager
    {
        PagedResult<VehicleV2> Get(PagedRequest pagedRequest);

        THeFa Update(VehicleV2 vehicle, int userId);

        VehicleV2 GetVehicle(string inventNumber);

        IEnumerable<ValidationMessage> ValidateModel(VehicleV2 vehicle);

        string GetNeighbourVehicle(string inventNum, bool isPrevious);

        VehicleV2 GetLastAddedVehicle();

        StatusResponse Delete(string inventNum, int userId);
    }
}
