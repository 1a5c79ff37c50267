/*
 * Queries calendar-authorised workers in four ways: a search-driven list capped at 50, a full
 * list, a batch lookup by worker codes and a single lookup. The first two exclude rows with an
 * empty worker code.
 */
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VhrPrsnCalendarAuthoV2Manager : GDPRManager<VHrPrsnCalendarAutho>, IVhrPrsnCalendarAuthoV2Manager
    {
        public VhrPrsnCalendarAuthoV2Manager(PantheonDbContext context) : base(context) { }

        public IQueryable<VHrPrsnCalendarAutho> GetFilteredWorkers(string search)
        {
            var x = DbEntitySet.Where(x => (string.IsNullOrEmpty(search) || x.AcWorker.ToLower().Contains(search.ToLower()) || x.AcName.ToLower().Contains(search.ToLower()) || x.AcSurname.ToLower().Contains(search.ToLower())) && !string.IsNullOrEmpty(x.AcWorker))
                .OrderBy(x => x.AcName)
                .Take(50);
            return x;
        }

        public IQueryable<VHrPrsnCalendarAutho> GetAllAuthorizedWorkers()
        {
            var x = DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcWorker))
                .OrderBy(x => x.AcName);
            return x;
        }

        public List<VHrPrsnCalendarAutho> GetAuthorizedWorkersByCodes(IEnumerable<string> workerCodes)
        {
            // Null and empty codes are dropped and duplicates removed; if nothing remains, an
            // empty list is returned without querying the database.
            var codes = workerCodes?.Where(code => !string.IsNullOrEmpty(code)).Distinct().ToList();
            if (codes == null || codes.Count == 0)
                return new List<VHrPrsnCalendarAutho>();
            // Unlike the other methods, this one runs the query at once and returns a materialised
            // list.
            return DbEntitySet.Where(x => codes.Contains(x.AcWorker)).ToList();
        }

        public VHrPrsnCalendarAutho GetByWorker(string workerCode)
        {
            // Returns null when no row has that worker code.
            return DbEntitySet.FirstOrDefault(x => x.AcWorker == workerCode);
        }
    }
}
