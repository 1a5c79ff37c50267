/*
 * Declares building a report as bytes from a travel order, the system parameters and a set of cost
 * values.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITravelOrdersBAReportService
    {
        Task<byte[]> GetBytes(TravelOrderAllDataResponse travelOrder, PaSysParams sysParams, IEnumerable<TravelOrderOtherCostItemValue> reportCosts);
    }
}
