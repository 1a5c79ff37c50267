/*
 * Extends IBaseManager with THeSetSubjBank reads keyed by subject id and acType, plus remove and
 * an update under a user id.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjBankManager : IBaseManager<THeSetSubjBank>
    {
        THeSetSubjBank GetBySubjectId(string subjectId, string acType);
        IQueryable<THeSetSubjBank> GetSubjectBanks(string subjectId, string acType);
        IQueryable<THeSetSubjBank> GetFilteredSubjectBanks(string search, string subjectId, string acType);
        THeSetSubjBank GetSubjectBanksWithAnNo(int anNo, string subjectId, string acType);
        void Remove(THeSetSubjBank bank);
        /// <summary>
        /// Overload without acType that returns a single record rather than a queryable.
        /// </summary>
        THeSetSubjBank GetSubjectBanks(string subjectId, int anNo);
        void Update(THeSetSubjBank model, int userId);
    }
}
