/*
 * Manages login rows. The full list comes from the pPA_LoginsRead stored procedure through SpCall,
 * while single-row reads, adds, updates, removals and neighbour lookups go through the entity set.
 * Create and Update only mark changes on the context, and nothing is written until it is saved.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Collections.Generic;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
	public class LoginsManager : BaseManager<TPaLogins>, ILoginsManager
	{
		private readonly PantheonDbContext _context;
		public LoginsManager(PantheonDbContext context) : base(context)
		{
			_context = context;
		}

        public IEnumerable<PpaLoginsReadResult> GetLogins()
        {
            // The list bypasses the entity set, so its shape is whatever the procedure returns,
            // read as PpaLoginsReadResult.
            return SpCall.WithContext(Context).WithSpName("pPA_LoginsRead").Execute<PpaLoginsReadResult>();
        }

        public TPaLogins GetById(int AnQid)
        {
            // Returns null when no row matches and throws if several rows share the id.
            return DbEntitySet.SingleOrDefault(x => x.AnQid == AnQid);
        }

        public TPaLogins Create(TPaLogins login)
        {
            return DbEntitySet.Add(login).Entity;
        }

        public TPaLogins Update(TPaLogins login)
        {
            return DbEntitySet.Update(login).Entity;
        }

        public void Delete(int anQid)
        {
            // Throws if more than one row shares the id; nothing is removed if no row has it.
            Remove(DbEntitySet.SingleOrDefault(x => x.AnQid == anQid));
        }

        public Task<TPaLogins> GetNeighbourAsync(int anQid, bool isPrevious)
        {
            // The row with the nearest lower or higher AnQid, or null past either end.
            var query = DbEntitySet.AsNoTracking();
            // AsNoTracking returns a detached copy, so edits to it are not saved unless it is
            // attached again. Example: with ids 3, 5 and 9, anQid 5 gives 3 when isPrevious is set
            // and 9 otherwise.
            return isPrevious
                ? query.Where(x => x.AnQid < anQid).OrderByDescending(x => x.AnQid).FirstOrDefaultAsync()
                : query.Where(x => x.AnQid > anQid).OrderBy(x => x.AnQid).FirstOrDefaultAsync();
        }
    }
}
