/*
 * Declares certificate reads: the last certificate, paged and search-filtered lists, and choosing
 * a default by qId.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICertificateManager
    {
        /// <summary>
        /// checkDefault is false when omitted; SetDefaultCertificate reports its outcome as a bool.
        /// </summary>
        TPaCertificates GetLastCertificateData(bool checkDefault = false);
        PagedResult<TPaCertificates> GetCertificates(PagedRequest data);
        IQueryable<TPaCertificates> GetFilteredCertificated(string search);
        bool SetDefaultCertificate(int qId);
    }
}
