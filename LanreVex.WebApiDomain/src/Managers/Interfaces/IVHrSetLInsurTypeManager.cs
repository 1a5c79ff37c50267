/*
 * Offers a search over VHrSetLInsurType records as a composable query, with the search string
 * defaulting to empty.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetLInsurTypeManager
    {
        IQueryable<VHrSetLInsurType> Get(string search = "");
    }
}
