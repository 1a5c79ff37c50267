/*
 * Declares a lookup of travel orders for a case, identified by its costDrv string.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.Cases;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICaseTravelOrdersService
    {
        List<CaseTravelOrderDto> GetCaseTravelOrders(string costDrv);
    }
}
