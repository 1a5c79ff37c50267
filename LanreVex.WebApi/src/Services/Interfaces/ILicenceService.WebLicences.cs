/*
 * Declares a queryable source of SysLicence rows and an async refresh that takes WFApiData, a
 * domain and an optional URL that defaults to null.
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
