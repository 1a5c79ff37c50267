/*
 * Reads a worker's ThrPrsnResid rows as an IEnumerable, and adds residences from an
 * EmployeeContactData model for a user.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnResidManager
    {
        IEnumerable<ThrPrsnResid> GetByWorker(string workerId);
        void AddPersonResidences(EmployeeContactData model, int userId);
    }
    
}
