/*
 * Declares asynchronous read, create, update and remove calls for PaCustTariffSaleEx entries, each
 * taking a token first.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCustTariffSaleExClient
    {
        /// <summary>
        /// Takes a string acKey and returns a list, while single entries are fetched and removed by
        /// an integer qid.
        /// </summary>
        Task<List<PaCustTariffSaleEx>> GetByIdAsync(string token, string acKey);
        Task<PaCustTariffSaleEx> GetByQidAsync(string token, int qid);
        Task<PaCustTariffSaleEx> CreateAsync(string token, PaCustTariffSaleEx custTariff);
        Task<bool> RemoveAsync(string token, int qid);
        Task<PaCustTariffSaleEx> UpdateAsync(string token, PaCustTariffSaleEx custTariff);
    }
}
