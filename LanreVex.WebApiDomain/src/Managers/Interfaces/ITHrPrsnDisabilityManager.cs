using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Reads and writes employee disability rows, which are keyed by worker code and period start.
    /// </summary>
    public interface ITHrPrsnDisabilityManager
    {
        /// <summary>
        /// Fetches data for worker
        /// </summary>
        /// <param name="worker">Person code</param>
        /// <returns>Employees disability data</returns>
        IQueryable<THrPrsnDisability> GetByWorker(string worker);

        /// <summary>
        ///  Fetches all employee disabilities
        /// </summary>
        /// <param name="acWorker">Person code</param>
        /// <param name="periodStart">Period</param>
        /// <returns></returns>
        IQueryable<THrPrsnDisability> GetEmployeeDisability(string acWorker, string periodStart);

        /// <summary>
        ///  Fetches employee disability by anQid
        /// </summary>
        /// <param name="qId">Employee disability Qid</param>
        /// <returns></returns>
        THrPrsnDisability GetEmployeeDisabilityByQId(int qId);

        /// <summary>
        /// Add new employee disability to system
        /// </summary>
        /// <param name="thrPrsnDisability">THrPrsnDisability instance</param>
        /// <returns>Newly created employee disability model</returns>
        THrPrsnDisability Add(THrPrsnDisability thrPrsnDisability);

        /// <summary>
        /// Update employee disability in system
        /// </summary>
        /// <param name="thrPrsnDisability">THrPrsnDisability instance</param>
        /// <returns>updated employee disability model</returns>
        THrPrsnDisability Update(THrPrsnDisability thrPrsnDisability);

        /// <summary>
        /// Delete employee disability data from system
        /// </summary>
        /// <param name="worker">Person Code (TUBORID '017A')</param>
        /// <param name="periodStart">Period Start (DATUMOD '20211101')</param>
        /// <returns>TRUE if delete was succesfull, else FALSE</returns>
        bool Delete(string worker, string periodStart);
        /// <summary>
        /// Returns a deferred query of the periods that can be chosen for a disability row.
        /// </summary>
        IQueryable<VHrLookPeriod> GetPeriods();
    }
}
