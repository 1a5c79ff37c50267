/*
 * Declares the contract for THeSetSubjContactAddress rows: querying by id, reading an e-mail
 * string, creating, updating and removing rows, and attaching a batch of rows to a
 * THeSetSubjContact. Within a subject, a row is addressed by an id string together with an integer
 * anNo. Create, Update and AddContactData take the acting user's id.
 */
using System.Collections.Generic;

using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISubjectContactAddressManager
    {
        IQueryable<THeSetSubjContactAddress> Get(string id);

        string GetEmail(
            string id
        );

        THeSetSubjContactAddress Create(
            THeSetSubjContactAddress data,
            int userId
        );

        THeSetSubjContactAddress Update(
            THeSetSubjContactAddress data,
            int userId
        );

        string GetUserEmail(
            string id,
            int anNo
            );

        THeSetSubjContactAddress GetEmailObject(
            string subjectId,
            int anNo
        );

        /// <summary>
        /// Builds a new address object from a THeSetSubjContact and an e-mail string; unlike
        /// Create, it takes no userId.
        /// </summary>
        THeSetSubjContactAddress CreateEmailObjectWithUser(
            THeSetSubjContact user,
            string email
        );

        IQueryable<THeSetSubjContactAddress> GetWorkerContactData(
            string worker);

        void AddContactData(
            IEnumerable<THeSetSubjContactAddress> data,
            THeSetSubjContact subjContact,
            int userId);

        void Remove(
            THeSetSubjContactAddress model
            );
    }
}
