/*
 * Reads and updates night shift settings and maintains the selected work shifts by their
 * acWorkShift codes.
 */
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface INightShiftSettingsV2Service
    {
        NightShiftSettingsDto GetSettings();
        IEnumerable<NightShiftWorkShiftDto> GetSelectedWorkShifts();
        bool AddWorkShift(string acWorkShift, int userId);
        /// <summary>
        /// Renames a selection by old and new code; each write reports its outcome as a bool.
        /// </summary>
        bool UpdateWorkShift(string oldAcWorkShift, string newAcWorkShift, int userId);
        bool DeleteWorkShift(string acWorkShift, int userId);
        bool UpdateSettings(NightShiftSettingsUpdateRequest request, int userId);
    }
}
