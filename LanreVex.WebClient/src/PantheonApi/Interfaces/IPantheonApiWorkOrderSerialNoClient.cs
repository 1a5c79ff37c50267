/*
 * Declares asynchronous read, update and delete calls for work order serial numbers; each takes a
 * token first, reads filter by acKey, acType and acSNWOType, and the others take a PaWoExSerialNo
 * and report a bool.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiWorkOrderSerialNoClient
    {
        Task<IEnumerable<PaWoExSerialNo>> GetAsync(string token, string acKey, string acType, string acSNWOType);
        Task<bool> WoExUpdateSerialNo(string token, PaWoExSerialNo data);
        Task<bool> DeleteSerialNo(string token, PaWoExSerialNo data);
        Task<bool> DeleteAllSerialNo(string token, PaWoExSerialNo data);
    }
}
