using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    /// <summary>
    /// Support activation and host support calls. The request and response types come from the
    /// SELTATIX.ObvoVo contracts.
    /// </summary>
    public interface ICloudSupportService
    {
        Task<SELTATIX.ObvoVo.Contracts.ActivateSupportResponse> ActivateSupport(CloudSupportActivateRequest req);
        /// <summary>
        /// Host support has two calls: one before login and one once the user is logged in.
        /// </summary>
        Task<SELTATIX.ObvoVo.Contracts.HostSupportResponse> HostSupport(SELTATIX.ObvoVo.Contracts.HostSupportRequest req);
        Task<SELTATIX.ObvoVo.Contracts.HostSupportLoggedInResponse> HostSupportLoggedIn(SELTATIX.ObvoVo.Contracts.HostSupportLoggedInRequest req);
    }
}
