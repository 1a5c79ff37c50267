/*
 * Declares reading and changing night shift settings, their selected work shifts and night entry
 * type exceptions. Every change returns bool and takes the acting userId.
 */
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface INightShiftSettingsV2Service
    {
        NightShiftSettingsDto GetSettings();

        IEnumerable<NightShiftWorkShiftDto> GetSelectedWorkShifts();

        bool AddWorkShift(string acWorkShift, int userId);

        /// <summary>
        /// Takes both the old and new work shift codes, since the code itself identifies the entry.
        /// </summary>
        bool UpdateWorkShift(string oldAcWorkShift, string newAcWorkShift, int userId);

        bool DeleteWorkShift(string acWorkShift, int userId);

        bool UpdateSettings(NightShiftSettingsUpdateRequest request, int userId);

        IEnumerable<NightEntryTypeExceptItemDto> GetNightEntryTypeExcepts();

        bool AddNightEntryType(NightEntryTypeAddRequest request, int userId);

        bool UpdateNightEntryType(NightEntryTypeUpdateRequest request, int userId);

        /// <summary>
        /// Night entry type exceptions are deleted by their acSetOf code alone.
        /// </summary>
        bool DeleteNightEntryType(string acSetOf, int userId);
    }
}
