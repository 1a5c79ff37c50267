/*
 * Declares THeMoveEinvoice persistence: create, update with the acting user's id, and lookup by an
 * integer move qid.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeMoveEinvoiceManager
    {
        void Update(
            THeMoveEinvoice move,
            int userId
        );

        THeMoveEinvoice Create(
            THeMoveEinvoice move
        );

        THeMoveEinvoice GetByMoveQid(int anQid);
    }
}
