/*
 * Declares per-worker geofence operations: listing as PersonGeofenceDto, fetching by id, creating,
 * updating, removing, reading the largest AnId, and finding active worker codes for a location.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHrPrsnGeofenceManager
{
    List<PersonGeofenceDto> GetGeofencesForUser(string acWorker);
    THrPrsnGeofence GetById(int qId);
    void Remove(THrPrsnGeofence entity);
    THrPrsnGeofence Update(THrPrsnGeofence entity);
    THrPrsnGeofence Create(THrPrsnGeofence entity);
    int GetMaxAnIdForWorker(string worker);
    List<string> GetActiveWorkerCodesForLocation(string locationCode);
}
