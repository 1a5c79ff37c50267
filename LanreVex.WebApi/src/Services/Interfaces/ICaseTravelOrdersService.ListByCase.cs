/*
 * Declares one synchronous lookup that returns CaseTravelOrderDto items for a costDrv string.
 */
using LanreVex.WebApi.Contracts.Cases;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICaseTravelOrdersService
    {
        List<CaseTravelOrderDto> GetCaseTravelOrders(string costDrv);
    }
}
