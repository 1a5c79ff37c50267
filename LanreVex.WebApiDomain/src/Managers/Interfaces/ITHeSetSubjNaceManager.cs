/*
 * Contract for THeSetSubjNace records: get by string id or list all.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetSubjNaceManager
{
    THeSetSubjNace GetById(string id);
    IEnumerable<THeSetSubjNace> Get();
}
