/*
 * Declares foreigner data for a worker, work permit lookups and history item handling.
 * GetForeignerHistoryItem returns the THrPrsnForeign entity that SaveForeignerHistoryNote and
 * DeleteForeignerHistoryItem take.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IForeignersV2Service
    {
        public ForeignerData GetByWorker(string worker);

        /// <summary>
        /// The work permit name lookup takes a type as well as a search term; the issuer lookup
        /// takes only the term.
        /// </summary>
        public IEnumerable<Select2Response> GetWorkPermitNameLookupItems(string type, string searchTerm);

        public IEnumerable<Select2Response> GetWorkPermitIssuerLookupItems(string searchTerm);

        public THrPrsnForeign GetForeignerHistoryItem(int qId);

        public ForeignerNote SaveForeignerHistoryNote(THrPrsnForeign foreigner, ForeignerNote note);

        public bool DeleteForeignerHistoryItem(THrPrsnForeign foreignerHistoryItem);
    }
}
