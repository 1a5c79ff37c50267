/*
 * Handles THeSetSubjContactAddress rows for a worker: a query by worker string, a batch add and a
 * single create tied to a THeSetSubjContact with a userId, an update from the contract
 * SubjectContactAddress, and a delete by integer id.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ISubjectContactAddressV2Manager
    {
        IQueryable<THeSetSubjContactAddress> GetWorkerContactData(string worker);

        void AddContactData(IEnumerable<THeSetSubjContactAddress> data, THeSetSubjContact subjContact, int userId);

        void UpdateContact(THeSetSubjContactAddress entity, LanreVex.WebApi.Contracts.SubjectContactAddress contact);

        void DeleteContact(int id);

        THeSetSubjContactAddress CreateContact(LanreVex.WebApi.Contracts.SubjectContactAddress contact, THeSetSubjContact subjContact, int userId);
    }
}
