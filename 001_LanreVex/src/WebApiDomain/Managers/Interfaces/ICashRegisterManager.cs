/*
 * Declares cash register document handling keyed by acKey: paged searches and reports per user,
 * reads as a DTO or an entity, add, update, delete, linked and neighbouring keys, receipts and
 * payment methods.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICashRegisterManager
    {
        PagedResult<CashRegisterResponse> GetPagedResults(CashRegisterSearch search, int userId);

        PagedResult<CashReportResponse> GetReportPagedResults(CashRegisterSearch search, int userId);

        CashRegDocument GetByAcKey(string acKey);

        THeCashReg GetEntityByAcKey(string acKey);

        THeCashReg Add(CashRegDocument document, int userId);

        void Update(CashRegDocument document, int userId);

        /// <summary>
        /// The two UpdateValue overloads take either the key or an already loaded THeCashReg, plus
        /// a qid to leave out and the acting user.
        /// </summary>
        void UpdateValue(string acKey, int exceptQid, int userId);

        void UpdateValue(THeCashReg cashReg, int exceptQid, int userId);

        string GetLinkedAcKey(string acKey);

        void Delete(string acKey, int userId);

        IEnumerable<CashReceipt> GetCashReceipts(string type, string searchTerm);

        IEnumerable<LookupItemResponse> GetPaymentMethods();

        /// <summary>
        /// isPrevious picks which direction the neighbouring key is taken in, within the given
        /// docType.
        /// </summary>
        string GetNeighbour(string acKey, string docType, bool isPrevious);
        void DeleteBPBI(string acKey, string acLnkKey, string type);
    }
}
