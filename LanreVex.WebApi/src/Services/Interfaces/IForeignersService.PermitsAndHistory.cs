/*
 * Declares Foreigner data per worker code: reading it, saving it with a user id, deleting a
 * history item by QId and saving a history note. The permit name lookup is narrowed by a type, and
 * the issuer lookup takes no argument.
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
        IEnumerable<Select2Response> GetWorkPermitNameLookupItems(string type);
        IEnumerable<Select2Response> GetWorkPermitIssuerLookupItems();
    }
}
