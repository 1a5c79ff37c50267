/*
 * Reads mailbox rows from the base manager's DbEntitySet and returns queries that are not yet
 * executed. One method narrows by a name prefix. Another applies optional request filters,
 * projects each row to the v2 contract shape and then sorts. The third fetches the adjacent row by
 * AnQid for previous and next navigation.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers
{
    public class VMailboxManager : BaseManager<VMnMailBox>, IVMailboxManager
    {
        /// <summary>
        /// Kept alongside the base class, which receives the same context instance in the
        /// constructor.
        /// </summary>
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
        /// Each condition is skipped when its request value is null or empty, so an empty request
        /// matches every row. Keywords match anywhere in AcName, unlike the prefix match in
        /// GetFiltered.
        /// </summary>
        public IQueryable<PaMailbox> GetMailboxesV2(MailboxPagedRequest data)
        {
            // Same filters as the table's v2 list; the caller pages the result.
            return DbEntitySet
                .Where(x => (string.IsNullOrEmpty(data.Keywords) || x.AcName.Contains(data.Keywords))
                    && (string.IsNullOrEmpty(data.SubjectId) || x.AcSubject.Contains(data.SubjectId))
                    && (!data.LoginsQid.HasValue || x.AnLoginsQid == data.LoginsQid.Value)
                    && (!data.ClassificationQid.HasValue || x.AnClassificationQid == data.ClassificationQid.Value))
                .Select(x => new PaMailbox
                {
                    AnQid = x.AnQid,
                    Name = x.AcName,
                    Subject = x.AcSubject,
                    Type = x.AcType,
                    Direction = x.AnDirection,
                    TimeIns = x.AdTimeIns,
                    UserIns = x.AnUserIns,
                    TimeChg = x.AdTimeChg,
                    UserChg = x.AnUserChg,
                    Guid = x.AcGuid,
                    Icon = x.AcIcon,
                    ClassificationQid = x.AnClassificationQid,
                    ClassificationName = x.AcClassificationName,
                    LoginsQid = x.AnLoginsQid,
                    LoginName = x.AcLoginName,
                    Identify = x.AcIdentify
                })
                .Sort(data);
        }

        /// <summary>
        /// Returns the row with the nearest lower or higher AnQid, or null past either end. The
        /// given anQid does not need to exist.
        /// </summary>
        public Task<VMnMailBox> GetNeighbourAsync(int anQid, bool isPrevious)
        {
            // No tracking, because the row is only read and the context has no need to keep it.
            IQueryable<VMnMailBox> query = DbEntitySet.AsNoTracking();
            if (isPrevious)
            {
                // Descending order makes the first row the largest AnQid below the given one. With
                // AnQids 3, 7 and 10 and anQid 8, this returns 7, and the other branch returns 10.
                return query.Where(x => x.AnQid < anQid).OrderByDescending(x => x.AnQid).FirstOrDefaultAsync();
            }
            else
            {
                return query.Where(x => x.AnQid > anQid).OrderBy(x => x.AnQid).FirstOrDefaultAsync();
            }
        }
    }
}
