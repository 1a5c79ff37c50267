/*
 * Contract saving a subject's note under a user id and reading it back by subject.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjRemarkManager
    {
        THeSetSubjRemark Save(int userId, string subjectId, string note);
        THeSetSubjRemark GetBySubjectId(string subjectId);
    }
}
