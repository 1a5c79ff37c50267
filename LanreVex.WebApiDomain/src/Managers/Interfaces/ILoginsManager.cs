/*
 * Contract for TPaLogins records keyed by an int id: a procedure-result listing, single create,
 * read, update and delete, and an async neighbour lookup.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{

    public interface ILoginsManager
    {
        IEnumerable<ProcedureModels.PpaLoginsReadResult> GetLogins();
        TPaLogins GetById(int AnQid);
        TPaLogins Create(TPaLogins login);
        TPaLogins Update(TPaLogins login);
        void Delete(int anQid);
        Task<TPaLogins> GetNeighbourAsync(int anQid, bool isPrevious);
    }
}
