/*
 * Declares the fiscal workplace client. It covers listing and editing PaFiscalWorkPlace records,
 * managing certificates, and registering or closing workplaces and their cash. Every member takes
 * a token first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiFiscalWorkPlaceClient
    {
        /// <summary>
        /// Paging uses PagedRequestCompanyUnit, unlike the certificate and cash listings, which use
        /// PagedRequest.
        /// </summary>
        Task<PagedResult<PaFiscalWorkPlace>> GetAsync(string token, PagedRequestCompanyUnit data);
        Task<List<PaFiscalWorkPlace>> GetAllAsync(string token);
        Task<List<PaFiscalWorkPlace>> GetFiltered(string token, string search);
        Task<CertificateResponse> UploadCertificate(string token, CertificateRequest data);
        Task<PagedResult<PaCertificate>> GetCertificatesAsync(string token, PagedRequest data);
        Task<List<PaCertificate>> GetFilteredCertificates(string token, string search);
        /// <summary>
        /// The default certificate is chosen by int id and the call reports only a bool.
        /// </summary>
        Task<bool> SetDefaultCertificateAsync(string token, int id);
        /// <summary>
        /// Registration and closing share WorkPlaceRegistrationRequest and
        /// WorkPlaceRegistrationResponse.
        /// </summary>
        Task<WorkPlaceRegistrationResponse> RegisterWorkPlace(string token, WorkPlaceRegistrationRequest data);
        Task<WorkPlaceRegistrationResponse> CloseWorkPlace(string token, WorkPlaceRegistrationRequest data);
        Task<WorkPlaceCashResponse> RegisterWorkPlaceCash(string token, WorkPlaceCashRequest data);
        Task<PaFiscalWorkPlace> GetByIdAsync(string token, string id);
        /// <summary>
        /// Insert and Update both return bool rather than the stored record.
        /// </summary>
        Task<bool> Insert(string token, PaFiscalWorkPlace data);
        Task<bool> Update(string token, PaFiscalWorkPlace data);
        /// <summary>
        /// Sends a CheckFiscalServer description and returns a bool.
        /// </summary>
        Task<bool> FiscalEcho(string token, CheckFiscalServer fiscalServer);
        /// <summary>
        /// The workplaceId is passed separately from the paging data to scope the cash list.
        /// </summary>
        Task<PagedResult<PaFiscalWorkPlaceCash>> GetCashAsync(string token, PagedRequest data, string workplaceId);
        Task<DeleteResponse> Remove(string token, GetByIdRequest model);
    }
}
