/*
 * Contract for a subject's THeSetSubjRemark: save a note with the acting user id, or read it by
 * subject id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetSubjRemarkManager
{
    THeSetSubjRemark Save(int userId, string subjectId, string note);
    THeSetSubjRemark GetBySubjectId(string subjectId);

}
