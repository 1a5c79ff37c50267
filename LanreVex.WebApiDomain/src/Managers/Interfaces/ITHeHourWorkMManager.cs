/*
 * Contract for TaHourWorkM and THeSetHourWorkM records: lookup by acCode or anQid, code search,
 * save with a user id, paged listing, delete, and usage checks.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeHourWorkMManager
{
    TaHourWorkM GetByAcCode(string acCode);
    THeSetHourWorkM GetByAnQid(int anQid);
    IEnumerable<LookupItemResponse> GetCodes(string search);
    THeSetHourWorkM Save(TaHourWorkM model, int userId);
    PagedResult<TaHourWorkMShort> GetPagedResult(TaHourWorkMRequest request);
    void Delete(int anQid);
    /// <summary>
    /// Reports whether an acCode is referenced by employees; the next member checks the set
    /// calendar.
    /// </summary>
    bool IsUsedByEmployees(string acCode);
    bool IsUsedInSetCalendar(string acCode);
}
