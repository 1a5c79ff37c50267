/*
 * Declares queries over THeSetSubjContact records: all of them, by string id, by integer user id,
 * or for a worker. It also creates a record with the acting user's id.
 */
using System.Linq;

using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISubjectContactManager
    {
        IQueryable<THeSetSubjContact> Get();
        IQueryable<THeSetSubjContact> Get(string id);

        THeSetSubjContact GetByUserId(
            int id
            );

        THeSetSubjContact Create(
            THeSetSubjContact data,
            int userId
        );

        THeSetSubjContact GetContactForSubject(
            string worker);
    }
}
