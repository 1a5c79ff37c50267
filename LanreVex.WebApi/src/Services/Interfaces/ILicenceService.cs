/*
 * Exposes web licences as an IQueryable, so callers can compose further query operators before it
 * runs. It also has an asynchronous refresh that reports its result as a bool.
 */
using System.Linq;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ILicenceService
    {
        IQueryable<SysLicence> GetWebLicences();
        Task<bool> RefreshLicences(WFApiData wfAuth, string domain, string paasApiURL = null);
    }
}
