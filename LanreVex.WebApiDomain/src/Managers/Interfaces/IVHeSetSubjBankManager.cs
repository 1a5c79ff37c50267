/*
 * Returns VHeSetSubjBank rows for a subject id and a type as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeSetSubjBankManager
    {
        IQueryable<VHeSetSubjBank> GetSubjectBanks(string subjectId, string type);
    }
}
