/*
 * Contract for THeSetSubjCis records: get by string id or list all.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetSubjCisManager
{
    THeSetSubjCis GetById(string id);
    IEnumerable<THeSetSubjCis> Get();
}
