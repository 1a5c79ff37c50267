/*
 * Contract for THeSetSubjNace records: fetch one by string id, or enumerate all.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjNaceManager
    {
        THeSetSubjNace GetById(string id);
        IEnumerable<THeSetSubjNace> Get();
    }
}
