/*
 * Declares automatic criteria lookup for one worker, year and period number.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHrPrsnVacationItemPartManager
{
    IEnumerable<AutomaticCriteria> GetAutomaticCriteriaForPeriod(string worker, int year, int period);
}
