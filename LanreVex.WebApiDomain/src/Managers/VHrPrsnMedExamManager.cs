/*
 * Reads medical exam rows from the entity set for one worker code, either all of them ordered by
 * AnId or narrowed to a single AnId. Both methods return queries the caller composes or executes.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrPrsnMedExamManager : BaseManager<VHrPrsnMedExam>, IVHrPrsnMedExamManager
    {
        public VHrPrsnMedExamManager(PantheonDbContext context) : base(context)
        {

        }

        public IQueryable<VHrPrsnMedExam> GetByWorker(string worker)
        {
            return DbEntitySet.Where(x => x.AcWorker == worker)
                .OrderBy(x => x.AnId);
        }

        public IQueryable<VHrPrsnMedExam> GetById(string worker, int id)
        {
            return DbEntitySet.Where(x => x.AcWorker == worker && x.AnId == id);
        }
    }
}
