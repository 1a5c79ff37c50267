/*
 * Offers a single parameterless query, GetWebLicences, that yields TPaSysLicence rows as an
 * IQueryable.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSysLicenceManager
    {
        IQueryable<TPaSysLicence> GetWebLicences();
    }
}
