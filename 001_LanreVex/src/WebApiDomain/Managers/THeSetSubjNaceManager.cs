/*
 * Read-only lookups of activity-code rows, reachable only through explicit ITHeSetSubjNaceManager
 * implementations, so callers must hold the manager as that interface.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjNaceManager : BaseManager<THeSetSubjNace>, ITHeSetSubjNaceManager
    {
		public THeSetSubjNaceManager(PantheonDbContext context) : base(context)
		{
		}

        THeSetSubjNace ITHeSetSubjNaceManager.GetById(string id)
        {
            // Null for an unknown code; throws if a code appears twice.
            return DbEntitySet.SingleOrDefault(x => x.AcActivityCode == id);
        }

        IEnumerable<THeSetSubjNace> ITHeSetSubjNaceManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.AcActivityCode);
        }
    }
}
