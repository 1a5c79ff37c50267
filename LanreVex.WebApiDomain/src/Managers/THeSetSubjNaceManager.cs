/*
 * Reads THeSetSubjNace rows through explicit interface members, reachable only via
 * ITHeSetSubjNaceManager; GetById finds one row by AcActivityCode, and Get lists all rows ordered
 * by that code.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjNaceManager : BaseManager<THeSetSubjNace>, ITHeSetSubjNaceManager
    {
        public THeSetSubjNaceManager(PantheonDbContext context) : base(context)
        {
        }

        THeSetSubjNace ITHeSetSubjNaceManager.GetById(string id)
        {
            return DbEntitySet.SingleOrDefault(x => x.AcActivityCode == id);
        }

        IEnumerable<THeSetSubjNace> ITHeSetSubjNaceManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.AcActivityCode);
        }
    }
}
