/*
 * Declares reading, filtering, default-setting, updating and deleting of TPaCertificates. The list
 * methods return IQueryable, so callers can add query steps before execution.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICertificateManager
    {
        /// <summary>
        /// The result is nullable, so callers must check for null.
        /// </summary>
        TPaCertificates? GetLastCertificateData(bool checkDefault = false);
        IQueryable<TPaCertificates> GetCertificates(PagedRequest data);
        IQueryable<TPaCertificates> GetFilteredCertificated(string search);
        bool SetDefaultCertificate(int qId);
        bool Delete(int qId);
        IQueryable<TPaCertificates> Get();
        void Update(TPaCertificates model, int userId);
    }
}
