/*
 * Queries travel-authorisation rows for single lookups, the latest order and typeahead key lists.
 * GetById goes through the GDPR-aware base Get, while the others read DbEntitySet. The copy list
 * also reads a status flag from ThrParam2 and checks permission columns to decide which rows a
 * worker may see or change.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrTrvlAuthoManager : GDPRManager<VHrTrvlAutho>, IVHrTrvlAuthoManager
    {
        public VHrTrvlAuthoManager(PantheonDbContext context) : base(context) { }

        public IQueryable<VHrTrvlAutho> Get()
        {
            return DbEntitySet;
        }

        public VHrTrvlAutho GetById(string id)
        {
            // The id is matched against AcWorker, so this returns the first row for that worker,
            // or null.
            return Get(out _, out _, x => x.AcWorker == id, null, null, null, null, null).FirstOrDefault();
        }

        public VHrTrvlAutho GetLastTravelOrder()
        {
            // The newest AdDate wins, and on a tie the greatest AcKey decides.
            return DbEntitySet.OrderByDescending(x => x.AdDate).ThenByDescending(x => x.AcKey).FirstOrDefault();
        }

        public IQueryable<VHrTrvlAutho> GetAcKeysDropdownData(string searchTerm)
        {
            // Keeps keys whose AcKeyView starts with the term, ignoring case. The query is
            // untracked and capped at TypeaheadHelper.MaxFilterTake rows.
            return DbEntitySet
                 .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcKeyView.ToLower().StartsWith(searchTerm.ToLower()))
                 .AsNoTracking()
                 .OrderBy(x => x.AcKey)
                 .ThenBy(x => x.AcKeyView)
                 .Take(TypeaheadHelper.MaxFilterTake);

        }

        public IQueryable<VHrTrvlAutho> GetCopyAcKeysDropdownData(string searchTerm, bool writableOnly, string identityWorker)
        {
            // The flag is read once before the query so it enters the query as a constant.
            // ThrParam2 must hold a row, or First throws.
            var acStatusS = Context.ThrParam2?.First()?.AcStatusS;

            var result = DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm) || x.AcKeyView.ToLower().StartsWith(searchTerm.ToLower()))
                  .Where(x => acStatusS != "T" || x.AnState > 0)
                  .Where(x => writableOnly ? (x.AcWorker == identityWorker ? x.AnPermissionOwnerUpdate ?? false : x.AnPermissionUpdate ?? false) : x.AnPermissionSelect)
                  .AsNoTracking()
                  .OrderBy(x => x.AcKey).ThenBy(x => x.AcKeyView)
                  .Take(TypeaheadHelper.MaxFilterTake);
            return result;
        }
    }
}
