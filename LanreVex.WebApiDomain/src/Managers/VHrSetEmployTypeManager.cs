/*
 * Lists VHrSetEmployType rows sorted by AcName.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq.Dynamic.Core;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetEmployTypeManager : BaseManager<VHrSetEmployType>, IVHrSetEmployTypeManager
    {
        private readonly PantheonDbContext _context;
        public VHrSetEmployTypeManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }
        public IEnumerable<VHrSetEmployType> Get()
        {
            // The EF query is returned typed as IEnumerable, so it runs when enumerated. Any
            // further LINQ the caller applies runs in memory rather than in the database.
            return DbEntitySet.OrderBy(o => o.AcName);
        }
    }
}
