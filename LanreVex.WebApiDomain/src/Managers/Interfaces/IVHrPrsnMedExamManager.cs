/*
 * Reads VHrPrsnMedExam rows as composable queries, either by worker alone or by worker plus an
 * integer id. GetById still returns a query, not a single record.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrPrsnMedExamManager
    {
        IQueryable<VHrPrsnMedExam> GetByWorker(string worker);

        IQueryable<VHrPrsnMedExam> GetById(string worker, int id);
    }
}
