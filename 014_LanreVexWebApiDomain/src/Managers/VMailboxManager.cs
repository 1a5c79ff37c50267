using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers
{
    public class VMailboxManager : BaseManager<VMnMailBox>, IVMailboxManager
    {
        private readonly PantheonDbContext _context;

        public VMailboxManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        public IQueryable<VMnMailBox> GetFiltered(string search)
        {
            // Prefix match on AcName. A null or empty search returns every mailbox.
            var query = DbEntitySet.Where(x => !string.IsNullOrEmpty(search) ? x.AcName.StartsWith(search) : true).OrderBy(o => o.AcName);

            return query;
        }

        /// <summary>
        /// Returns the row with the nearest lower or higher AnQid, or null past either end. The
        /// given anQid does not need to exist.
        /// </summary>
        public Task<VMnMailBox> GetNeighbourAsync(int anQid, bool isPrevious)
        {
            IQueryable<VMnMailBox> query = DbEntitySet.AsNoTracking();
            if (isPrevious)
            {
                return query.Where(x => x.AnQid < anQid).OrderByDescending(x => x.AnQid).FirstOrDefaultAsync();
            }
            else
            {
                return query.Where(x => x.AnQid > anQid).OrderBy(x => x.AnQid).FirstOrDefaultAsync();
            }
        }
    }
}
