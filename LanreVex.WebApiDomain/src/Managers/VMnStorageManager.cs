/*
 * Exposes every VMnStorage row as an unfiltered, deferred query over DbEntitySet, leaving
 * filtering and ordering to the caller.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VMnStorageManager : BaseManager<VMnStorage>, IVMnStorageManager
    {
        public VMnStorageManager(PantheonDbContext context) : base(context) { }

        public IQueryable<VMnStorage> Get()
        {
            return DbEntitySet;
        }
    }
}
