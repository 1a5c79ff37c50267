/*
 * Contract for THeMoveTipFiscalisation rows: list by a move's Qid, nullable get by own Qid,
 * create, update with a user id, and delete returning a bool.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeMoveTipFiscalisationManager
{
    IEnumerable<THeMoveTipFiscalisation> GetByMoveQid(int moveQid);
    THeMoveTipFiscalisation Create(THeMoveTipFiscalisation move);
    THeMoveTipFiscalisation Update(THeMoveTipFiscalisation move, int userId);
    THeMoveTipFiscalisation? GetByQid(int qid);
    bool Delete(int id);
}
