/*
 * Contract for TaHourWork items keyed by acCode: lookups, listing, an overlap check, saving with
 * an etType and user id, and delete with delayDays.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeHourWorkManager
{
    IEnumerable<LookupItemResponse> GetLookups();
    IQueryable<TaHourWork> GetItems(string acCode);
    void Delete(string acCode, int delayDays);
    bool CheckOverlap(TaHourWorkSave model);
    void Save(TaHourWorkSave model, string etType, int userId);
}
