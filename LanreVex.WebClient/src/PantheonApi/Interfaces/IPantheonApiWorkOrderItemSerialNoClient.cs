/*
 * Declares asynchronous create, read and delete calls for work order item serial numbers, each
 * taking a token first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiWorkOrderItemSerialNoClient
    {
        /// <summary>
        /// Reads filter by acKey, an integer anNo, acType and acSNWOType, and return an IEnumerable
        /// rather than a paged result.
        /// </summary>
        Task<IEnumerable<PaWoExItemSerialNo>> GetAsync(string token, string acKey, int anNo, string acType, string acSNWOType);
        Task<bool> CreateSerialNo(string token, PaWoExItemSerialNo data);
        Task<bool> DeleteIssuedByAcKeyAndSerialNo(string token, PaWoExItemSerialNo data);
        Task<bool> DeleteAllIssuedByAcKey(string token, PaWoExItemSerialNo data);
    }
}
