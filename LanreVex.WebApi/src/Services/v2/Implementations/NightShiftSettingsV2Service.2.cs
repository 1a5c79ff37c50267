/*
 * Reads and edits night-shift settings kept in the first row returned by _thrParam2Manager,
 * including AcNightShiftExcept, a comma-separated list of work-shift codes. The add, update and
 * delete methods share one path: read the row, split the list with GetCurrentCodes, change the
 * list in memory, join it with commas and write it back through UpdateNightShiftExcept. Each
 * returns false without writing when input is empty, the row is missing or the change would not
 * alter the list, and true after a write. GetSelectedWorkShifts resolves the listed codes to
 * work-shift rows for display.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class NightShiftSettingsV2Service : INightShiftSettingsV2Service
{
    private readonly IThrParam2Manager _thrParam2Manager;
    private readonly ITHrSetWorkShiftV2Manager _workShiftManager;

    public NightShiftSettingsV2Service(IThrParam2Manager thrParam2Manager, ITHrSetWorkShiftV2Manager workShiftManager)
    {
        _thrParam2Manager = thrParam2Manager;
        _workShiftManager = workShiftManager;
    }

    public NightShiftSettingsDto GetSettings()
    {
        var param = _thrParam2Manager.GetFirst();

        if (param == null)
        {
            // With no settings row, callers get a DTO holding default values instead of null.
            return new NightShiftSettingsDto();
        }

        // LocationRestriction is true only when AcGeofenceRestrict is exactly "T"; null or any
        // other value gives false.
        return new NightShiftSettingsDto
        {
            AcNightShift = param.AcNightShift,
            AcNightShiftExcept = param.AcNightShiftExcept,
            AdNightWorkFrom = param.AdNightWorkFrom,
            AdNightWorkTo = param.AdNightWorkTo,
            AnCalendarRefPeriod = param.AnCalendarRefPeriod,
            AcCalendarRefPeriodStart = param.AcCalendarRefPeriodStart,
            LocationRestriction = param.AcGeofenceRestrict == "T"
        };
    }

    public IEnumerable<NightShiftWorkShiftDto> GetSelectedWorkShifts()
    {
        var param = _thrParam2Manager.GetFirst();

        if (param == null || string.IsNullOrEmpty(param.AcNightShiftExcept))
        {
            return Enumerable.Empty<NightShiftWorkShiftDto>();
        }

        // Parsing matches GetCurrentCodes: entries are split on commas, empty entries are dropped
        // and the rest are trimmed before the codes are looked up.
        var codes = param.AcNightShiftExcept
            .Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(c => c.Trim())
            .ToList();

        var workShifts = _workShiftManager.GetByCodes(codes);

        // Codes with no matching work-shift row simply produce no entry. The begin and end values
        // are also formatted as text through TimeFormatHelper.MinutesToTimeString.
        return workShifts.Select(ws => new NightShiftWorkShiftDto
        {
            AnQid = ws.AnQid,
            AcWorkShift = ws.AcWorkShift,
            AcName = ws.AcName,
            AnBegin = ws.AnBegin,
            AnEnd = ws.AnEnd,
            AcCalcBegin = TimeFormatHelper.MinutesToTimeString(ws.AnBegin),
            AcCalcEnd = TimeFormatHelper.MinutesToTimeString(ws.AnEnd)
        }).ToList();
    }

    /// <summary>
    /// Example: the stored value "B, A" with acWorkShift "C" parses to [B, A], becomes [A, B, C]
    /// after the sort, and is written back as "A,B,C". A code must exist as a work shift before it
    /// can be listed.
    /// </summary>
    public bool AddWorkShift(string acWorkShift, int userId)
    {
        if (string.IsNullOrEmpty(acWorkShift))
        {
            return false;
        }

        // Check if workshift exists
        var existingWorkShift = _workShiftManager.GetByCode(acWorkShift);
        if (existingWorkShift == null)
        {
            return false;
        }

        // Get current param
        var param = _thrParam2Manager.GetFirst();
        if (param == null)
        {
            return false;
        }

        // Parse current codes
        var currentCodes = GetCurrentCodes(param.AcNightShiftExcept);

        // Check if already exists
        if (currentCodes.Contains(acWorkShift))
        {
            return false;
        }

        // Add new code and sort
        currentCodes.Add(acWorkShift);
        // Sorting keeps the stored list in the default string order after every add, so the
        // written value does not depend on insertion order.
        currentCodes.Sort();

        // Update param
        var newCodes = string.Join(",", currentCodes);
        _thrParam2Manager.UpdateNightShiftExcept(newCodes, userId);

        return true;
    }

    /// <summary>
    /// The new code must exist as a work shift, the old one must be listed, and the new one must
    /// not be. When old and new are equal, the new code is already listed, so the method returns
    /// false.
    /// </summary>
    public bool UpdateWorkShift(string oldAcWorkShift, string newAcWorkShift, int userId)
    {
        if (string.IsNullOrEmpty(oldAcWorkShift) || string.IsNullOrEmpty(newAcWorkShift))
        {
            return false;
        }

        // Check if new workshift exists
        var existingWorkShift = _workShiftManager.GetByCode(newAcWorkShift);
        if (existingWorkShift == null)
        {
            return false;
        }

        // Get current param
        var param = _thrParam2Manager.GetFirst();
        if (param == null)
        {
            return false;
        }

        // Parse current codes
        var currentCodes = GetCurrentCodes(param.AcNightShiftExcept);

        // Check if old code exists
        if (!currentCodes.Contains(oldAcWorkShift))
        {
            return false;
        }

        // Check if new code already exists
        if (currentCodes.Contains(newAcWorkShift))
        {
            return false;
        }

        // Replace codes
        currentCodes.Remove(oldAcWorkShift);
        currentCodes.Add(newAcWorkShift);
        currentCodes.Sort();

        // Update param
        var newCodes = string.Join(",", currentCodes);
        _thrParam2Manager.UpdateNightShiftExcept(newCodes, userId);

        return true;
    }

    /// <summary>
    /// Unlike add and update, this path does not look the code up in the work-shift table. A listed
    /// code can therefore be removed even if its work shift no longer exists. Removing the last
    /// code writes back an empty list, and the remaining codes keep their stored order.
    /// </summary>
    public bool DeleteWorkShift(string acWorkShift, int userId)
    {
        if (string.IsNullOrEmpty(acWorkShift))
        {
            return false;
        }

        // Get current param
        var param = _thrParam2Manager.GetFirst();
        if (param == null)
        {
            return false;
        }

        // Parse current codes
        var currentCodes = GetCurrentCodes(param.AcNightShiftExcept);

        // Check if already absent
        if (!currentCodes.Contains(acWorkShift))
        {
            return false;
        }

        // Remove code
        currentCodes.Remove(acWorkShift);

        // Update param
        var newCodes = string.Join(",", currentCodes);
        _thrParam2Manager.UpdateNightShiftExcept(newCodes, userId);

        return true;
    }

    /// <summary>
    /// Returns true whenever the request is non-null, including when no settings row exists for the
    /// geofence step.
    /// </summary>
    public bool UpdateSettings(NightShiftSettingsUpdateRequest request, int userId)
    {
        if (request == null)
        {
            return false;
        }

        _thrParam2Manager.UpdateNightShiftSettings(
            request.AcNightShift,
            request.AdNightWorkFrom,
            request.AdNightWorkTo,
            request.AnCalendarRefPeriod,
            request.AcCalendarRefPeriodStart,
            userId);

        // Update LocationRestriction if provided
        if (request.LocationRestriction.HasValue)
        {
            // The row is read again after UpdateNightShiftSettings, so the flag change is applied
            // to the row as it stands after that first write.
            var param = _thrParam2Manager.GetFirst();
            if (param != null)
            {
                param.AcGeofenceRestrict = request.LocationRestriction.Value ? "T" : "F";
                _thrParam2Manager.UpdateParam(param, userId);
            }
        }

        return true;
    }

    /// <summary>
    /// Whitespace-only entries are not removed by RemoveEmptyEntries; they become empty strings
    /// after the trim. For example, "A, ,B" gives [A, "", B]. Comparisons are exact and
    /// case-sensitive.
    /// </summary>
    private List<string> GetCurrentCodes(string acNightShiftExcept)
    {
        if (string.IsNullOrEmpty(acNightShiftExcept))
        {
            return new List<string>();
        }

        return acNightShiftExcept
            .Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(c => c.Trim())
            .ToList();
    }
}
