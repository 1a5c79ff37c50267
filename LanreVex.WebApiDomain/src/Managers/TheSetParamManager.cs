/*
 * Exposes the settings table as an unfiltered query for callers to shape.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TheSetParamManager : BaseManager<THeSetParam>, ITheSetParamManager
    {
        public TheSetParamManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeSetParam> Get()
        {
            return this.DbEntitySet;
        }
    }
}
