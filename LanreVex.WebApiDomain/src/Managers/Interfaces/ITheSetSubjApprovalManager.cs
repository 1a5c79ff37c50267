/*
 * THeSetSubjApproval rows of one subject are queried by subject id, saved from a
 * SubjectSetApprovalModel for a user, and deleted one at a time by int qId.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheSetSubjApprovalManager
    {
        IQueryable<THeSetSubjApproval> Get(string subjectId);
        void Save(SubjectSetApprovalModel model, int userId);
        void Delete(int qId);
    }
}
