/*
 * Gives THeSetParam2 as one record through Get, as a composable IQueryable through GetQ, and an
 * update recorded against a user id.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheSetParam2Manager
    {
        THeSetParam2 Get();

        IQueryable<THeSetParam2> GetQ();

        void Update(THeSetParam2 model, int userId);
    }
}
