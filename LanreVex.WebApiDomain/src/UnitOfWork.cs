using System.Linq;
using System.Threading.Tasks;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain
{
    /// <summary>
    /// The request's PantheonDbContext as the unit of work that the controllers save through.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        private readonly PantheonDbContext _context;

        public UnitOfWork(PantheonDbContext context)
        {
            _context = context;
        }

        public void Save() => _context.SaveChanges();

        public Task SaveAsync() => _context.SaveChangesAsync();

        public void DetachAllEntities()
        {
            foreach (var entry in _context.ChangeTracker.Entries().ToList())
                entry.State = EntityState.Detached;
        }
    }
}
