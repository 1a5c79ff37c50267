/*
 * Returns VPaUserLicence rows as an unfiltered composable query.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVPaUserLicenceManager
    {
        IQueryable<VPaUserLicence> GetUserLicences();
    }
}
