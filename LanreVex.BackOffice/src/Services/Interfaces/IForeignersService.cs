/*
 * Declares the contract for a worker's foreigner records and their history. It covers loading and
 * saving, deleting a history item by its integer qId, and attaching a note to one, which returns
 * the saved ForeignerNote. Lookups feed work-permit and country dropdowns. The permit-name lookup
 * is filtered by permit type rather than a free search term, and the issuer lookup takes no
 * filter.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IForeignersService
    {
        Task<ForeignerData> GetForeignersByWorkerAsync(string worker);
        Task<StatusResponse> SaveForeignerData(Foreigner foreigner);
        Task<StatusResponse> DeleteForeignerHistoryItem(int qId);
        Task<ForeignerNote> SaveForeignerHistoryNote(int qId, string note);

        Task<IEnumerable<Select2Response>> GetWorkPermitTypeLookupItems(string searchTerm);
        Task<IEnumerable<Select2Response>> GetWorkPermitNameLookupItems(string type);
        Task<IEnumerable<Select2Response>> GetWorkPermitIssuerLookupItems();
        Task<IEnumerable<Select2Response>> GetCountryLookupItems(string searchTerm);
    }
}
