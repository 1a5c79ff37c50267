/*
 * Declares a search query of travel vehicles, plus a single lookup by car registration number.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

public interface IVHrSetTrvlVehiclesManager
{
    IQueryable<VHrSetTrvlVehicle> Get(string searchTerm);
    VHrSetTrvlVehicle GetByCarRegNo(string carRegNo);
}
