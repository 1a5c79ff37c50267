/*
 * Returns the pay reference template view ordered by code, through an explicit interface
 * implementation, so callers reach it only through the interface type.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHeSetPayRefTemplateManager : BaseManager<VHeSetPayRefTemplate>, IVHeSetPayRefTemplateManager
{
    public VHeSetPayRefTemplateManager(PantheonDbContext context) : base(context)
    {
    }

    IQueryable<VHeSetPayRefTemplate> IVHeSetPayRefTemplateManager.Get()
    {
        return DbEntitySet.OrderBy(o => o.AcCode);
    }
}
