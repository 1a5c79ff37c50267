/*
 * Contract for THeSetSubjContact records: IQueryable results over all rows or one id, lookups by
 * user id or worker string, creation with a user id, and an AddContact call returning an
 * SpExecResult.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISubjectContactManager
    {
        IQueryable<THeSetSubjContact> Get();
        IQueryable<THeSetSubjContact> Get(string id);
        THeSetSubjContact GetByUserId(int id);
        THeSetSubjContact Create(THeSetSubjContact data, int userId);
        THeSetSubjContact GetContactForSubject(string worker);
        SpExecResult AddContact(string worker, int userId);
        THeSetSubjContact GetContact(string worker);
        THeSetSubjContact GetContactByUserId(int userId);
    }
}
