/*
 * Returns the first THeSetParam2 row, or null when the table has no rows.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TheSetParam2Manager : BaseManager<THeSetParam2>, ITheSetParam2Manager
    {
        public TheSetParam2Manager(PantheonDbContext context)
            : base(context)
        {
        }

        public THeSetParam2 Get()
        {
            // No ordering is applied, so when there are several rows, the one returned is not
            // fixed by this code.
            return DbEntitySet.FirstOrDefault();
        }
    }
}
