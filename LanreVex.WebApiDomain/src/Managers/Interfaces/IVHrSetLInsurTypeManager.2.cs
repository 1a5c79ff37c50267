/*
 * Returns VHrSetLInsurType rows as a composable query; the search text defaults to empty.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetLInsurTypeManager
    {
        IQueryable<VHrSetLInsurType> Get(string search = "");
    }
}
