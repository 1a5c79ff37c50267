/*
 * Exposes all THrSetMedNote rows as one composable read-only query.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetMedNoteManager : BaseManager<THrSetMedNote>, ITHrSetMedNoteManager
    {
        public THrSetMedNoteManager(PantheonDbContext context) : base(context) { }
        public IQueryable<THrSetMedNote> GetAll()
        {
            // AsNoTracking keeps the returned rows out of the change tracker, so edits made to
            // them are not saved by SaveChanges.
            return DbEntitySet.AsNoTracking().AsQueryable();
        }
    }
}
