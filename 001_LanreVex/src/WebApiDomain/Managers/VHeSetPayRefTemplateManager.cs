/*
 * Returns all pay-reference templates sorted by AcCode. The query is reached only through the
 * explicit IVHeSetPayRefTemplateManager.Get implementation.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeSetPayRefTemplateManager : BaseManager<VHeSetPayRefTemplate>, IVHeSetPayRefTemplateManager
    {
        public VHeSetPayRefTemplateManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<VHeSetPayRefTemplate> IVHeSetPayRefTemplateManager.Get()
        {
            var result = DbEntitySet
                            .OrderBy(o => o.AcCode);

            return result;
        }
    }
}
