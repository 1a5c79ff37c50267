/*
 * Provides a parameterless composable query over VPaUserLicence rows.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVPaUserLicenceManager
{
    IQueryable<VPaUserLicence> GetUserLicences();
}
