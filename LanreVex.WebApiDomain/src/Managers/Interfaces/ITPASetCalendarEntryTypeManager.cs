using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

/// <summary>
/// Calendar entry types: working hours (H) and absences (A).
/// </summary>
public interface ITPASetCalendarEntryTypeManager
{
    /// <summary>
    /// Get measure units
    /// </summary>
    /// <param name="acSetOf">Set of</param>
    /// <returns>Measure unit</returns>
    string GetEtType(string acSetOf);

    TPASetCalendarEntryType GetBySetOf(string acSetOf);

    /// <summary>
    /// Get entry types by type H (working hours) or A (absence)
    /// </summary>
    /// <returns>IEnumerable Of calendar entry types</returns>
    IEnumerable<TPASetCalendarEntryType> GetEntryTypes(string type);

    /// <summary>
    /// Filters entry types by type, working from home, set and active flag; when workFromHome is
    /// null it does not filter.
    /// </summary>
    IEnumerable<TPASetCalendarEntryType> GetEntryTypesFiltered(string type, bool? workFromHome, string acSetOf, string acActive, string? acSetOfStart = null);

    /// <summary>
    /// Get entry type models by type
    /// </summary>
    /// <param name="type">Type</param>
    /// <returns>Filtered entry types</returns>
    IEnumerable<CalendarEntryType> GetEntryTypeModels(string type);
    /// <summary>
    /// Returns entry type models of the given entry type with their groups of the given group type.
    /// </summary>
    IEnumerable<CalendarEntryType> GetEntryTypeModelsWithGroups(string entryType, string groupType);
    /// <summary>
    /// With no search term the search is an empty string.
    /// </summary>
    IEnumerable<LookupItemResponse> GetLookups(string type, string searchTerm = "");
    /// <summary>
    /// Save calendar entry type
    /// </summary>
    /// <param name="model">Entry model</param>
    /// <param name="userId">Stamp user</param>
    void Save(CalendarEntryTypeSave model, int userId);

    /// <summary>
    /// Delete calendar entry type
    /// </summary>
    /// <param name="anQid">Qid of calendar entry type</param>
    bool Delete(int anQid);

    /// <summary>
    /// Save entry type order
    /// </summary>
    /// <param name="model">Entry order</param>
    /// <param name="userId">Stamp user</param>
    void SaveOrder(CalendarEntryOrder model, int userId);

    /// <summary>
    /// Get entries for dropdown
    /// </summary>
    /// <returns>Entries</returns>
    IEnumerable<LookupItemResponse> GetEntryAbsenceLookups();

    /// <summary>
    /// Gets list of work obligation types for dropdown filter data
    /// </summary>
    /// <returns>List of work obligation types</returns>
    List<WorkObligationFilterData> GetDropdownFilterData();
}
