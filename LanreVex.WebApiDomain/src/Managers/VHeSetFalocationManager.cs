/*
 * Exposes the whole location view as an unfiltered, unsorted queryable, read straight from the
 * context's set for that entity type.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VheSetFalocationManager : BaseManager<VHeSetFalocation>, IVheSetFalocationManager
{
    public VheSetFalocationManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHeSetFalocation> Get()
    {
        return Context.Set<VHeSetFalocation>();
    }
}
