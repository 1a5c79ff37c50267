/*
 * Reads VHrPrsnHealth rows as composable queries, either for a worker alone or for a worker plus
 * an integer id. The id form still returns a query, not a single record.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrPrsnHealthManager
    {
        IQueryable<VHrPrsnHealth> GetByWorker(string worker);

        IQueryable<VHrPrsnHealth> GetEmployeeHealth(string acWorker, int id);
    }
}
