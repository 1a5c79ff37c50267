using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Contract for tip fiscalisation records attached to a move.
    /// </summary>
    public interface ITHeMoveTipFiscalisationManager
    {
        IEnumerable<THeMoveTipFiscalisation> GetByMoveQid(
            int moveQid
            );

        THeMoveTipFiscalisation Create(
            THeMoveTipFiscalisation move);

        THeMoveTipFiscalisation Update(
            THeMoveTipFiscalisation move,
            int userId);

        THeMoveTipFiscalisation GetByQid(int qid);

        /// <summary>
        /// Returns true on success.
        /// </summary>
        bool Delete(int id);
    }
}
