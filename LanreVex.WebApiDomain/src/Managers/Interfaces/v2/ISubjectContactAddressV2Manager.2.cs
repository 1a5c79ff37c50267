/*
 * Declares read, create, update and delete operations on THeSetSubjContactAddress records, which
 * are tied to a worker or to a THeSetSubjContact. The batch add and the single create both take
 * the parent contact and the acting userId. Update pairs an existing entity with a
 * SubjectContactAddress contract, and delete works by integer id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ISubjectContactAddressV2Manager
    {
        IQueryable<THeSetSubjContactAddress> GetWorkerContactData(string worker);

        void AddContactData(IEnumerable<THeSetSubjContactAddress> data, THeSetSubjContact subjContact, int userId);

        void UpdateContact(THeSetSubjContactAddress entity, SubjectContactAddress contact);

        void DeleteContact(int id);

        /// <summary>
        /// Unlike AddContactData, which returns nothing, this returns the created entity.
        /// </summary>
        THeSetSubjContactAddress CreateContact(SubjectContactAddress contact, THeSetSubjContact subjContact, int userId);
    }
}
