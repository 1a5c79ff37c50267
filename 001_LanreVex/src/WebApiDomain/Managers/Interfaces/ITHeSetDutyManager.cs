/*
 * Contract for THeSetDuty records: lookup by string id or int Qid, paged and search-filtered
 * listing, update under a user id, and an Excise lookup from an ItemsExciseRequest.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetDutyManager
    {
        THeSetDuty GetById(string id);
        THeSetDuty GetByQId(int Qid);
        PagedResult<THeSetDuty> Get(PagedRequest data);
        IQueryable<THeSetDuty> GetFiltered(string search);
        void Update(THeSetDuty duty, int userId);
        Excise GetExcise(ItemsExciseRequest search);
    }
}
