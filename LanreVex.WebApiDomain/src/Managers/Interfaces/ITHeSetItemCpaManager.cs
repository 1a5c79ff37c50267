/*
 * Contract for THeSetItemCpa records: query, save with a user id, and delete by qId.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetItemCpaManager
{
    IQueryable<THeSetItemCpa> Get();
    void Save(THeSetItemCpa model, int userId);
    void Delete(int qId);
}
