/*
 * Declares async support activation and hosting calls that use ObvoVo contract types, two async
 * getters that return strings, and synchronous EncryptParam and DecryptParam helpers. EncryptParam
 * takes a ts value in addition to the input.
 */
using LanreVex.WebApi.Contracts;
using SELTATIX.ObvoVo.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IObvoVoService
    {
        Task<string> GetTimestamp();

        Task<ActivateSupportResponse> ActivateSupport(CloudSupportActivateRequest req);

        Task<HostSupportResponse> HostSupport(HostSupportRequest req);

        Task<HostSupportLoggedInResponse> HostSupportLoggedIn(HostSupportLoggedInRequest req);

        string EncryptParam(string ts, string value);

        string DecryptParam(string value);

        Task<string> GetTs();
    }
}
