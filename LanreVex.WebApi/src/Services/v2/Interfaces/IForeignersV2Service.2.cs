/*
 * Handles foreigner data for a worker, work permit lookups, and per-item history reads, notes and
 * deletion.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IForeignersV2Service
    {
        ForeignerData GetByWorker(string worker);
        IEnumerable<Select2Response> GetWorkPermitNameLookupItems(string type, string searchTerm);
        IEnumerable<Select2Response> GetWorkPermitIssuerLookupItems(string searchTerm);
        THrPrsnForeign GetForeignerHistoryItem(int qId);
        /// <summary>
        /// Takes both the history item and the note and returns a ForeignerNote.
        /// </summary>
        ForeignerNote SaveForeignerHistoryNote(THrPrsnForeign foreigner, ForeignerNote note);
        /// <summary>
        /// Takes the whole THrPrsnForeign item rather than its qId and reports the outcome as a
        /// bool.
        /// </summary>
        bool DeleteForeignerHistoryItem(THrPrsnForeign foreignerHistoryItem);
    }
}
