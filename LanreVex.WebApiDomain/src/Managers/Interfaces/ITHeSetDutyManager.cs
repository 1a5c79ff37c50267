/*
 * Contract for THeSetDuty records: get by string id or Qid, paged or filtered queries, update with
 * a user id, and an Excise result for an ItemsExciseRequest.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetDutyManager
{
    THeSetDuty GetById(string id);
    THeSetDuty GetByQId(int Qid);
    IQueryable<THeSetDuty> Get(PagedRequest data);
    IQueryable<THeSetDuty> GetFiltered(string search);
    void Update(THeSetDuty duty, int userId);
    Excise GetExcise(ItemsExciseRequest search);
}
