/*
 * Contract for THeSetSubjBank rows of a subject and acType that extends
 * IBaseManager<THeSetSubjBank>. It adds single and filtered lookups, lookups by anNo or qId,
 * update, remove, and GetNextNo for a subject and type.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetSubjBankManager : IBaseManager<THeSetSubjBank>
{
    THeSetSubjBank GetBySubjectId(string subjectId, string acType);
    IQueryable<THeSetSubjBank> GetSubjectBanks(string subjectId, string acType);
    IQueryable<THeSetSubjBank> GetFilteredSubjectBanks(string search, string subjectId, string acType);
    THeSetSubjBank GetSubjectBanksWithAnNo(int anNo, string subjectId, string acType);
    void Remove(THeSetSubjBank bank);
    /// <summary>
    /// This overload filters by anNo instead of acType.
    /// </summary>
    IQueryable<THeSetSubjBank> GetSubjectBanks(string subjectId, int anNo);
    void Update(THeSetSubjBank model, int userId);
    THeSetSubjBank GetByQId(int qId);
    int GetNextNo(string subjectId, string acType);
}
