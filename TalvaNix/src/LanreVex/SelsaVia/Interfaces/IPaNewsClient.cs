/*
 * Declares an asynchronous contract that fetches lists of PaNews items for a serial number, count,
 * server and API address.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PaNewsReference;

namespace LanreVex.SelsaVia.Interfaces
{
    public interface IPaNewsClient
    {
        Task<List<PaNews>> GetNewsList(string cSerialNo, int nCount, string cServer, string apiUrl);

        /// <summary>
        /// Takes the same arguments and returns the same type as GetNewsList, but is a separate
        /// operation.
        /// </summary>
        Task<List<PaNews>> GetHostUpradeNewsList(string cSerialNo, int nCount, string cServer, string apiUrl);
    }
}
