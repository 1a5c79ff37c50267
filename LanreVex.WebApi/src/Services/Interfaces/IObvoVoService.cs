/*
 * Declares ObvoVo support calls: a timestamp fetch, support activation, and two host-support
 * requests, one of them for a logged-in user. It also has a pair of string parameter methods.
 */
using SELTATIX.ObvoVo.Contracts;
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IObvoVoService
    {
        Task<string> GetTimestamp();
        Task<ActivateSupportResponse> ActivateSupport(CloudSupportActivateRequest req);
        Task<HostSupportResponse> HostSupport(HostSupportRequest req);
        Task<HostSupportLoggedInResponse> HostSupportLoggedIn(HostSupportLoggedInRequest req);
        /// <summary>
        /// EncryptParam needs a ts string as well as the value, while DecryptParam takes only the
        /// value.
        /// </summary>
        string EncryptParam(string ts, string value);
        string DecryptParam(string value);
        Task<string> GetTs();
    }
}
