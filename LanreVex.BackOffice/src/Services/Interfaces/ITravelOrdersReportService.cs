/*
 * Declares single travel order report output as bytes and a call that combines several byte
 * arrays.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITravelOrdersReportService
    {
        Task<byte[]> GetBytes(TravelOrderAllDataResponse travelOrder, PaSysParams sysParams);
        /// <summary>
        /// Synchronous: it takes a list of byte arrays and returns one byte array.
        /// </summary>
        byte[] GetMultiBytes(List<byte[]> pdfByteContent);
    }
}
