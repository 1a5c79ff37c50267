/*
 * Declares reads of calendar-authorized workers: a search-based query, an unfiltered query, a
 * materialized list for a set of worker codes, and a single lookup by worker code.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

using LanreVex.WebApiDomain.Models;

public interface IVhrPrsnCalendarAuthoV2Manager
{
    IQueryable<VHrPrsnCalendarAutho> GetFilteredWorkers(string search);
    IQueryable<VHrPrsnCalendarAutho> GetAllAuthorizedWorkers();
    List<VHrPrsnCalendarAutho> GetAuthorizedWorkersByCodes(IEnumerable<string> workerCodes);
    VHrPrsnCalendarAutho GetByWorker(string workerCode);
}
