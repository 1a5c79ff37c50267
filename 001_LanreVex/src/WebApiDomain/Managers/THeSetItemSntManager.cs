/*
 * Lists THeSetItemSnt rows that have an AcColumn value, sorted by AcColumn.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetItemSntManager : BaseManager<THeSetItemSnt>, ITHeSetItemSntManager
    {
        private readonly PantheonDbContext _context;

        public THeSetItemSntManager(PantheonDbContext context)
            : base(context)
        {
            _context = context;
        }

        public IEnumerable<THeSetItemSnt> Get()
        {
            // Rows with a null or empty AcColumn are dropped. The ordered query is returned as
            // IEnumerable, so it runs when enumerated, and any further LINQ by the caller runs in
            // memory.
            return DbEntitySet
               .Where(x => !string.IsNullOrEmpty(x.AcColumn))
               .OrderBy(o => o.AcColumn);
        }
    }
}
