/*
 * Declares report output as bytes and a synchronous mapping from a travel order and a subject to a
 * TravelOrderInfo.
 */
using LanreVex.BackOffice.Models.TravelOrders;
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITravelOrdersHRReportService
    {
        Task<byte[]> GetBytes(TravelOrderAllDataResponse travelOrder, PaSysParams sysParams);
        /// <summary>
        /// The only synchronous member of this interface.
        /// </summary>
        TravelOrderInfo GetTravelOrderInfo(TravelOrderAllDataResponse travelOrder, PaSubject subject);
    }
}
