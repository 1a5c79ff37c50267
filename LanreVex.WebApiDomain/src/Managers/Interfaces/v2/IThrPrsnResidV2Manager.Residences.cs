/*
 * Manages ThrPrsnResid residence records for a worker. AddPersonResidences takes a whole
 * EmployeeContactData model. CreateResidence and UpdateResidence each work on one PersonResidence
 * together with the worker code and userId. DeleteResidence removes a record by integer id.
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
