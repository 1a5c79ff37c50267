/*
 * Contract for THeSetSubjBc rows of a subject: list, get one by anNo, create, remove, and update
 * with the acting user id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetSubjBcManager
{
    IQueryable<THeSetSubjBc> GetLumpContractsBySubject(string subject);
    THeSetSubjBc GetLumpContractBySubjectAndAnNo(string subject, int anNo);
    THeSetSubjBc Create(THeSetSubjBc contact);
    void Remove(THeSetSubjBc bank);
    void Update(THeSetSubjBc model, int userId);
}
