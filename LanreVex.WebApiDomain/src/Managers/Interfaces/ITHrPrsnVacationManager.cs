using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

/// <summary>
/// Creates, calculates and deletes yearly vacations of workers.
/// </summary>
public interface ITHrPrsnVacationManager
{
    /// <summary>
    /// Create and return new vacation
    /// </summary>
    /// <param name="vacation">Vacation</param>
    /// <returns>Vacation</returns>
    THrPrsnVacation Create(THrPrsnVacation vacation);

    /// <summary>
    /// Calculate autoumatic vacation
    /// </summary>
    /// <param name="workers">Worker codes</param>
    /// <param name="year">Year of Vacation</param>
    /// <param name="isDateEnd">Calculate latest leave</param>
    /// <param name="rewritePeriod">Rewrite period</param>
    /// <param name="dateCalcLOS">Date on which calculate length of service</param>
    /// <param name="proportionalVacations">Proportional vacations</param>
    IEnumerable<string> CalculateAutomatic(IEnumerable<string> workers, int year, bool isDateEnd, bool rewritePeriod, DateTime dateCalcLOS, List<VacationProportional> proportionalVacations);
    /// <summary>
    /// Calculates the vacation of a single worker with the same inputs as the automatic calculation
    /// and returns the outcome as text.
    /// </summary>
    string CalculateManual(string worker, int year, bool isDateEnd, bool rewritePeriod, DateTime dateCalcLOS, List<VacationProportional> proportionalVacations);
    /// <summary>
    /// Looks up a vacation by worker code and year.
    /// </summary>
    THrPrsnVacation GetById(string worker, int year);
    void Delete(THrPrsnVacation vacation);
    /// <summary>
    /// Prepares the data for a proportional vacation calculation of the listed workers.
    /// </summary>
    IEnumerable<SpVacationProportional> PrepareProportionalCalculation(IEnumerable<string> workers, VacationInfo vacationInfo);
}
