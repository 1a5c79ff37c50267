/*
 * Contract for THeSetSubjBc lump contracts: list per subject, fetch by subject and AnNo, create,
 * remove, or update with a user id.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjBcManager
    {
        IQueryable<THeSetSubjBc> GetLumpContractsBySubject(string subject);
        THeSetSubjBc GetLumpContractBySubjectAndAnNo(string subject, int anNo);
        THeSetSubjBc Create(THeSetSubjBc contact);
        void Remove(THeSetSubjBc bank);
        void Update(THeSetSubjBc model, int userId);
    }
}
