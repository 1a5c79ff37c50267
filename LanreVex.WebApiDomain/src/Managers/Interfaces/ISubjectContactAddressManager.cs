/*
 * Contract for THeSetSubjContactAddress entries identified by a subject id and an int anNo: email,
 * MFA email, phone and Viber phone read as text or records, creation of each kind, bulk add,
 * removal and counting.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISubjectContactAddressManager
    {
        IQueryable<THeSetSubjContactAddress> Get(string id);
        string GetEmail(string id);
        THeSetSubjContactAddress Create(THeSetSubjContactAddress data, int userId);
        THeSetSubjContactAddress Update(THeSetSubjContactAddress data, int userId);
        /// <summary>
        /// These string getters take the subject id and anNo; email, MFA email and phone also have
        /// record-returning Get...Object counterparts, while Viber phone has none.
        /// </summary>
        string GetUserEmail(string id, int anNo);
        string GetUserMFAEmail(string id, int anNo);
        string GetUserPhone(string id, int anNo);
        string GetMfaViberPhone(string id, int anNo);
        IQueryable<THeSetSubjContactAddress> GetSubjContacts(string id, int anNo);
        UserContacts GetUserContacts(string id, int anNo);
        THeSetSubjContactAddress GetEmailObject(string subjectId, int anNo);
        THeSetSubjContactAddress GetMfaEmailObject(string subjectId, int anNo);
        THeSetSubjContactAddress GetPhoneObject(string subjectId, int anNo);
        /// <summary>
        /// The Create...WithUser calls take an existing THeSetSubjContact in place of an id pair,
        /// together with the email or phone text to store.
        /// </summary>
        THeSetSubjContactAddress CreateEmailObjectWithUser(THeSetSubjContact user, string email);
        THeSetSubjContactAddress CreateMfaEmailObjectWithUser(THeSetSubjContact user, string email);
        THeSetSubjContactAddress CreatePhoneObjectWithUser(THeSetSubjContact user, string phone);
        THeSetSubjContactAddress CreateViberPhoneObjectWithUser(THeSetSubjContact user, string phone);
        IQueryable<THeSetSubjContactAddress> GetWorkerContactData(string worker);
        void AddContactData(IEnumerable<THeSetSubjContactAddress> data, THeSetSubjContact subjContact, int userId);
        void Remove(THeSetSubjContactAddress model);
        int GetAddressCount(int anNo);
    }
}
