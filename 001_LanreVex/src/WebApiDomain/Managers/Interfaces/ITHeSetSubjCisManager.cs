/*
 * Contract for THeSetSubjCis records: fetch one by string id, or enumerate all.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjCisManager
    {
        THeSetSubjCis GetById(string id);
        IEnumerable<THeSetSubjCis> Get();
    }
}
