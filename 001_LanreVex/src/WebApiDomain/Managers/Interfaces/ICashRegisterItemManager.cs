using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Document items are addressed by numeric qId, and documents by their string acKey.
    /// </summary>
    public interface ICashRegisterItemManager
    {
        /// <summary>
        /// Get single document item by RI Quid
        /// </summary>
        /// <param name="qId"></param>
        /// <returns></returns>
        CashRegDocumentItem GetByQid(int qId);

        /// <summary>
        /// Get document items by document key
        /// </summary>
        /// <param name="acKey"></param>
        /// <returns></returns>
        IEnumerable<CashRegDocumentItem> GetItems(string acKey);

        /// <summary>
        /// Needs the parent cash register entity and the acting user to add an item.
        /// </summary>
        THeCashRegItem Add(CashRegDocumentItem docItem, THeCashReg cashReg, int userId);

        void Delete(int qId);
    }
}
