/*
 * Exposes the storage view as an unfiltered, deferred query from the base manager's DbEntitySet,
 * leaving filtering, sorting and execution to the caller.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
    public class VMnStorageManager : BaseManager<VMnStorage>, IVMnStorageManager
    {
        public VMnStorageManager(PantheonDbContext context) : base(context)
        { }

        public IQueryable<VMnStorage> Get()
        {
            return DbEntitySet;
        }
    }
}
