/*
 * Declares two asynchronous PaDocTypeStatus list queries, one filtered by document type and one
 * for DMS, each taking a token first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDocTypeStatusClient
    {
        Task<List<PaDocTypeStatus>> GetAsync(string token, string docType);
        Task<List<PaDocTypeStatus>> GetForDMSAsync(string token);
    }
}
