/*
 * Contract for calendar entry types: it lists them for a given set, saves them, deletes them by
 * anQid and saves their order from a list of ids. It also reads and sets the provision-signed-by
 * value and supplies salary type and calendar icon lookups.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ICalEntryTypesService
    {
        Task<IEnumerable<LookupItemResponse>> GetSalaryTypeLookups();
        Task<IEnumerable<CalendarEntryType>> GetEntryTypes(string setOf);
        Task<ProvisionSignedByData> GetProvisionSignedByData();
        Task<StatusResponse> SetProvisionSignedBy(string provisionSignedBy);
        Task<StatusResponse> Delete(int anQid);
        Task<StatusResponse> Save(CalendarEntryTypeSave model);
        Task<StatusResponse> SaveOrder(List<int> ids);
        Task<IEnumerable<Select2Response>> CalendarIconTypesDropdownValues(string filterBy, string searchTerm);
    }
}
