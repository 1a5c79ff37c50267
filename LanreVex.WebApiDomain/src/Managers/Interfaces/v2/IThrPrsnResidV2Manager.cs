/*
 * Handles ThrPrsnResid records: adding residences from EmployeeContactData, creating or updating
 * one from a PersonResidence with workerCodeId and userId, listing by worker, and deleting by id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IThrPrsnResidV2Manager
    {
        void AddPersonResidences(EmployeeContactData model, int userId);

        void UpdateResidence(ThrPrsnResid entity, PersonResidence item, string workerCodeId, int userId);

        IEnumerable<ThrPrsnResid> GetByWorker(string worker);

        void DeleteResidence(int id);

        ThrPrsnResid CreateResidence(PersonResidence residence, string workerCodeId, int userId);
    }
}
