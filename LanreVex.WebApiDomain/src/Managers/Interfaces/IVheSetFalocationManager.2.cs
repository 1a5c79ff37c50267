/*
 * Returns an unfiltered composable query of VHeSetFalocation rows.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVheSetFalocationManager
    {
        IQueryable<VHeSetFalocation> Get();
    }
}
