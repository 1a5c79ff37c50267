/*
 * Declares residence records for a worker: listing them, adding one, deactivating one or all but
 * one, and adding several from EmployeeContactData with the acting user's id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{

    public interface IThrPrsnResidManager
    {
        IEnumerable<ThrPrsnResid> GetByWorker(string workerId);
        ThrPrsnResid AddNewResidence(ThrPrsnResid thrPrsnResid);
        ThrPrsnResid Deactivate(ThrPrsnResid thrPrsnResid);
        /// <summary>
        /// Returns a List of ThrPrsnResid, whereas Deactivate returns a single record.
        /// </summary>
        List<ThrPrsnResid> DeactivateAllExcept(ThrPrsnResid thrPrsnResid);
        void AddPersonResidences(EmployeeContactData model, int userId);
    }
}
