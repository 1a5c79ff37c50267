/*
 * Returns an unfiltered composable query of VHeSetPayRefTemplate rows.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeSetPayRefTemplateManager
    {
        IQueryable<VHeSetPayRefTemplate> Get();
    }
}
