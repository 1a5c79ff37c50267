/*
 * Declares listing a subject's THeSetSubjApproval rows as a composable query, saving from a
 * SubjectSetApprovalModel, and deleting by an int qId.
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
