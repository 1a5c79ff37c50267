/*
 * Contract for THeMoveEinvoice records: create, update with the acting user id, and lookup by the
 * move's anQid.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeMoveEinvoiceManager
{
    void Update(THeMoveEinvoice move, int userId);
    THeMoveEinvoice Create(THeMoveEinvoice move);
    THeMoveEinvoice GetByMoveQid(int anQid);
}
