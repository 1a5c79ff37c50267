/*
 * Declares one query of supplementary travel vehicles that takes a search term.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

public interface IVHrSetTrvlSuppVehiclesManager
{
    IQueryable<VHrSetTrvlSuppVehicle> Get(string searchTerm);
}
