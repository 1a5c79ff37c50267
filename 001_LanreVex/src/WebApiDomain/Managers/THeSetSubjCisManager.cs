/*
 * Reads THeSetSubjCis rows keyed by AcSkis, and only through ITHeSetSubjCisManager.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjCisManager : BaseManager<THeSetSubjCis>, ITHeSetSubjCisManager
    {
        public THeSetSubjCisManager(PantheonDbContext context)
            : base(context)
        {
        }

        THeSetSubjCis ITHeSetSubjCisManager.GetById(string id)
        {
            // SingleOrDefault returns null when nothing matches and throws
            // InvalidOperationException if more than one row shares the AcSkis.
            return DbEntitySet.SingleOrDefault(x => x.AcSkis == id);
        }

        IEnumerable<THeSetSubjCis> ITHeSetSubjCisManager.Get()
        {
            // Returns all rows sorted by AcSkis as a deferred query.
            return DbEntitySet.OrderBy(o => o.AcSkis);
        }
    }
}
