/*
 * Reads AcSkis-keyed records, singly by that key or as a list sorted by it, where the single
 * lookup throws if the key is shared by several rows.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjCisManager : BaseManager<THeSetSubjCis>, ITHeSetSubjCisManager
    {
        public THeSetSubjCisManager(PantheonDbContext context) :base(context)
        {
        }

        THeSetSubjCis ITHeSetSubjCisManager.GetById(string id)
        {
            return this.DbEntitySet.SingleOrDefault(x => x.AcSkis == id);
        }

        IEnumerable<THeSetSubjCis> ITHeSetSubjCisManager.Get()
        {
            return this.DbEntitySet.OrderBy(o => o.AcSkis);
        }
    }
}
