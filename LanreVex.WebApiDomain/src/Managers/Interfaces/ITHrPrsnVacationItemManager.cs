/*
 * Declares automatic vacation criteria lookup for one worker and year.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHrPrsnVacationItemManager
{
    IEnumerable<AutomaticCriteria> GetAutomaticCriteria(string worker, int year);
}
