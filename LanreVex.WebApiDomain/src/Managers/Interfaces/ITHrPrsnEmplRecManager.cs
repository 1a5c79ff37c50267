/*
 * Declares employment-record operations for a worker on top of IBaseManager: adding and updating
 * full records or only the begin date, lookups by worker and id, deletion, and length-of-service
 * results.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHrPrsnEmplRecManager : IBaseManager<THrPrsnEmplRec>
{
    THrPrsnEmplRec Add(THrPrsnEmplRec thrPrsnEmplRec);
    void AddBegin(string acWorker, DateTime adBegin);
    THrPrsnEmplRec Update(THrPrsnEmplRec thrPrsnEmplRec);
    void UpdateBegin(string acWorker, DateTime adBegin);
    THrPrsnEmplRec Get(string acWorker);
    IQueryable<THrPrsnEmplRec> GetByWorkerAndId(string acWorker, int id);
    IQueryable<THrPrsnEmplRec> GetAllByWorker(string acWorker);
    bool Delete(string worker, int id);
    /// <summary>
    /// Returns length-of-service information for the worker as of the given date.
    /// </summary>
    FHrLosWorker GetLengthOfServiceInfo(string worker, DateTime date);
    LOSCalculation LOSCalculations(THrPrsnEmplRec thrPrsnEmplRec, string worker);
    /// <summary>
    /// Calculates length of service from the given employment record for that worker; saves nothing.
    /// </summary>
    LOSCalculation CalculateLOS(THrPrsnEmplRec thrPrsnEmplRec, string worker);
}
