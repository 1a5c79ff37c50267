/*
 * Declares vacation period lookups, per worker and year or through a request, and the formula for
 * one period.
 */
using LanreVex.WebApi.Contracts;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrPrsnVacationPartManager
    {
        IEnumerable<VacationPeriod> GetVacationPeriods(string worker, int year); 
        IEnumerable<VacationPeriod> GetVacationPeriodsAuthorized(VacationPeriodsLookupRequest request);
        /// <summary>
        /// The nullable result lets callers tell a missing formula from a value.
        /// </summary>
        int? GetVacationFormulaForPeriod(string worker, int year, int period);
    }
}
