/*
 * Declares the contract for an employee's foreigner data: read by worker code, save with the
 * acting user's id, delete one history item by id, save a history note, and three work-permit
 * lookups.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IForeignersService
    {
        ForeignerData GetByWorker(string worker);

        StatusResponse SaveForeignerData(Foreigner foreigner, int userId);

        StatusResponse DeleteForeignerHistoryItem(int qId);

        ForeignerNote SaveForeignerHistoryNote(ForeignerNote note);

        IEnumerable<Select2Response> GetWorkPermitTypeLookupItems(string searchTerm);

        /// <summary>
        /// Takes a permit type rather than a free-text search term, unlike the type lookup above.
        /// </summary>
        IEnumerable<Select2Response> GetWorkPermitNameLookupItems(string type);

        /// <summary>
        /// Takes no argument, so callers cannot narrow the issuer list.
        /// </summary>
        IEnumerable<Select2Response> GetWorkPermitIssuerLookupItems();
    }
}
