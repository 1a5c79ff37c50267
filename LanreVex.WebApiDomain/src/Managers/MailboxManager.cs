/*
 * Lists, looks up and edits mailbox rows, loading each mailbox's classification and login along
 * with it. The two paged lists build a predicate and pass it, with those includes, to the base
 * Get. They then hand the query and the request to the Filter extension. GetFiltered is a simpler
 * name-prefix search ordered by name. Update and SetDefaultMailboxLogin only change tracked
 * entities, so their changes reach the database when the context is saved.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
// Alias
using Contracts_PagedRequest = LanreVex.WebApi.Contracts.PagedRequest;

namespace LanreVex.WebApiDomain.Managers
{
    public class MailboxManager : BaseManager<TMnMailbox>, IMailboxManager
    {
        private readonly PantheonDbContext _context;
        public MailboxManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Get TMNMailboxes
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public IQueryable<TMnMailbox> GetMailboxes(Contracts_PagedRequest data)
        {
            // filter
            var query = Get(out int startRowIndex, out int count,
                x => !string.IsNullOrEmpty(data.Keywords) ? x.AcName.Contains(data.Keywords) : true,
                includeExpressions: new System.Linq.Expressions.Expression<Func<TMnMailbox, object>>[] { x => x.ClassificationNavigation, x => x.LoginNavigation });
            // return filtered, sorted and paged result
            return query.Filter(data);
        }


        /// <summary>
        /// Every filter is optional and they combine with AND. Keywords and SubjectId must appear
        /// somewhere in AcName and AcSubject, while LoginsQid and ClassificationQid must equal the
        /// ids. Example: Keywords "inv" with LoginsQid 4 keeps mailboxes whose name contains "inv"
        /// and whose login id is 4.
        /// </summary>
        public IQueryable<TMnMailbox> GetMailboxesV2(MailboxPagedRequest data)
        {
            // filter
            var query = Get(out int startRowIndex, out int count,
                x =>
               (string.IsNullOrEmpty(data.Keywords) || x.AcName.Contains(data.Keywords))
               && (string.IsNullOrEmpty(data.SubjectId) || x.AcSubject.Contains(data.SubjectId))
               && (!data.LoginsQid.HasValue || x.AnLoginsQid == data.LoginsQid.Value)
               && (!data.ClassificationQid.HasValue || x.AnClassificationQid == data.ClassificationQid.Value),
                includeExpressions: new System.Linq.Expressions.Expression<Func<TMnMailbox, object>>[] { x => x.ClassificationNavigation, x => x.LoginNavigation });

            // return filtered, sorted and paged result
            return query.Filter(data);
        }



        /// <summary>
		/// Get Mailbox filtered v2.
		/// </summary>
		/// <param name="search"></param>
		/// <returns></returns>
		public IQueryable<TMnMailbox> GetFiltered(string search)
        {
            // A null or empty search keeps every row. Otherwise the name must begin with it, so
            // "Sal" matches "Sales" but not "Resale".
            return DbEntitySet.Where(x => !string.IsNullOrEmpty(search) ? x.AcName.StartsWith(search) : true)
            .OrderBy(o => o.AcName);
        }

        /// <summary>
		/// Get Mailbox By Id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public TMnMailbox GetMailboxById(int id)
        {
            // Returns null when the id is absent and throws if more than one row has it.
            return DbEntitySet.Include(x => x.ClassificationNavigation).Include(x => x.LoginNavigation).SingleOrDefault(x => x.AnQid == id);
        }

        /// <summary>
        /// Update Mailbox
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public TMnMailbox Update(TMnMailbox model)
        {
            // Attaches the model as modified and returns the tracked entity; nothing is written
            // until the context is saved.
            return DbEntitySet.Update(model).Entity;
        }

        /// <summary>
        /// Function to Set Default Mailbox Login
        /// </summary>
        /// <param name="MailboxId"></param>
        /// <param name="LoginId"></param>
        /// <returns></returns>
        /// 
        public bool SetDefaultMailboxLogin(int MailboxId, int? LoginId)
        {
            // Loads the mailbox as tracked, so the change to AnLoginsQid is written when the
            // context is saved. A false result means only that the id was not found.
            var mailboxQuery = DbEntitySet.SingleOrDefault(x => x.AnQid == MailboxId);
            if (mailboxQuery == null) return false;

            // A null LoginId sets AnLoginsQid to null.
            mailboxQuery.AnLoginsQid = LoginId;

            return true;
        }

        public Task<TMnMailbox> GetNeighbourAsync(int anQid, bool isPrevious)
        {
            // The query is untracked and includes classification and login, so the neighbour comes
            // back fully loaded but detached.
            var qResult = DbEntitySet.AsNoTracking().Include(x => x.ClassificationNavigation).Include(x => x.LoginNavigation);
            if (isPrevious)
            {
                // Previous takes the highest id below anQid and next the lowest above it; either
                // returns null past the ends, e.g. previous of the smallest id.
                return qResult.Where(x => x.AnQid < anQid).OrderByDescending(x => x.AnQid)
                    .FirstOrDefaultAsync();
            }

            return qResult.Where(x => x.AnQid > anQid).OrderBy(x => x.AnQid).FirstOrDefaultAsync();

        }
    }
}
