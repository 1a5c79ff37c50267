/*
 * Reads and edits night-shift settings kept on the first record returned by the param manager:
 * plain fields, a location flag stored as "T"/"F", and two comma-separated code lists. Each list
 * edit follows the same path: load the first record, parse the stored string into a list, check
 * the change, then join the list with commas and write it back through the param manager. The
 * work-shift list in AcNightShiftExcept is parsed without removing duplicates and compared
 * case-sensitively. The calendar entry-type list in AcNightEntryTypeExcept is parsed with
 * case-insensitive de-duplication, compared and sorted ignoring case. Calendar entry types may be
 * added to that list only when they pass the eligibility check. Every method returns false or an
 * empty result when the first record is missing.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class NightShiftSettingsV2Service : INightShiftSettingsV2Service
    {
        /// <summary>
        /// AcType value a calendar entry type must carry to pass IsEligibleNightEntryCalendarType.
        /// </summary>
        private const string CalendarEntryTypeCodeTimeIntervals = "6";

        private readonly IThrParam2Manager _thrParam2Manager;
        private readonly ITHrSetWorkShiftV2Manager _workShiftManager;
        private readonly ITPASetCalendarEntryTypeManager _calendarEntryTypeManager;

        public NightShiftSettingsV2Service(
            IThrParam2Manager thrParam2Manager,
            ITHrSetWorkShiftV2Manager workShiftManager,
            ITPASetCalendarEntryTypeManager calendarEntryTypeManager)
        {
            _thrParam2Manager = thrParam2Manager;
            _workShiftManager = workShiftManager;
            _calendarEntryTypeManager = calendarEntryTypeManager;
        }

        public NightShiftSettingsDto GetSettings()
        {
            var param = _thrParam2Manager.GetFirst();
            if (param == null)
            {
                // With no param record, callers get a DTO with default values rather than null.
                return new NightShiftSettingsDto();
            }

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

            // Split keeps entries that are only spaces; after Trim they become "" and are still
            // passed to GetByCodes.
            var acCodes = param.AcNightShiftExcept
                .Split(',', System.StringSplitOptions.RemoveEmptyEntries)
                .Select(c => c.Trim())
                .ToList();

            var workShifts = _workShiftManager.GetByCodes(acCodes);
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

        public bool AddWorkShift(string acWorkShift, int userId)
        {
            if (string.IsNullOrEmpty(acWorkShift)) return false;

            // The code must belong to an existing work shift; the code stored is the caller's
            // string, not the spelling held by the work shift.
            var workShift = _workShiftManager.GetByCode(acWorkShift);
            if (workShift == null) return false;

            var param = _thrParam2Manager.GetFirst();
            if (param == null) return false;

            var currentCodes = GetCurrentCodes(param.AcNightShiftExcept);
            // List Contains compares ordinally and case-sensitively, so "a" is still added when
            // "A" is already stored.
            if (currentCodes.Contains(acWorkShift)) return false;

            currentCodes.Add(acWorkShift);
            // Sorts with the default string comparer, so adding "C" to stored "B,A" writes
            // "A,B,C".
            currentCodes.Sort();

            var joined = string.Join(",", currentCodes);
            _thrParam2Manager.UpdateNightShiftExcept(joined, userId);
            return true;
        }

        public bool UpdateWorkShift(string oldAcWorkShift, string newAcWorkShift, int userId)
        {
            if (string.IsNullOrEmpty(oldAcWorkShift) || string.IsNullOrEmpty(newAcWorkShift)) return false;

            // Only the new code must exist as a work shift; the old code needs only to be in the
            // stored list.
            var newWorkShift = _workShiftManager.GetByCode(newAcWorkShift);
            if (newWorkShift == null) return false;

            var param = _thrParam2Manager.GetFirst();
            if (param == null) return false;

            var currentCodes = GetCurrentCodes(param.AcNightShiftExcept);
            if (!currentCodes.Contains(oldAcWorkShift)) return false;
            // Rejects renaming to a code already present, including renaming a code to itself.
            if (currentCodes.Contains(newAcWorkShift)) return false;

            // Remove drops only the first match, so when the stored string holds the old code
            // twice, one copy stays.
            currentCodes.Remove(oldAcWorkShift);
            currentCodes.Add(newAcWorkShift);
            currentCodes.Sort();

            var joined = string.Join(",", currentCodes);
            _thrParam2Manager.UpdateNightShiftExcept(joined, userId);
            return true;
        }

        public bool DeleteWorkShift(string acWorkShift, int userId)
        {
            if (string.IsNullOrEmpty(acWorkShift)) return false;

            var param = _thrParam2Manager.GetFirst();
            if (param == null) return false;

            var currentCodes = GetCurrentCodes(param.AcNightShiftExcept);
            if (!currentCodes.Contains(acWorkShift)) return false;

            // The list is not sorted here, so the remaining codes keep their stored order.
            currentCodes.Remove(acWorkShift);

            var joined = string.Join(",", currentCodes);
            _thrParam2Manager.UpdateNightShiftExcept(joined, userId);
            return true;
        }

        public bool UpdateSettings(NightShiftSettingsUpdateRequest request, int userId)
        {
            if (request == null) return false;

            // AcNightShiftExcept is not part of this write; that list changes only through the
            // work-shift methods.
            _thrParam2Manager.UpdateNightShiftSettings(
                request.AcNightShift,
                request.AdNightWorkFrom,
                request.AdNightWorkTo,
                request.AnCalendarRefPeriod,
                request.AcCalendarRefPeriodStart,
                userId);

            if (request.LocationRestriction.HasValue)
            {
                // Reads the record again after the scalar write, so the object passed to
                // UpdateParam is fetched after that write.
                var param = _thrParam2Manager.GetFirst();
                if (param != null)
                {
                    param.AcGeofenceRestrict = request.LocationRestriction.Value ? "T" : "F";
                    _thrParam2Manager.UpdateParam(param, userId);
                }
            }
            // Returns true even when the record is missing and the location flag could not be
            // stored.
            return true;
        }

        private List<string> GetCurrentCodes(string acNightShiftExcept)
        {
            if (string.IsNullOrEmpty(acNightShiftExcept))
            {
                return new List<string>();
            }

            // Trims each entry but keeps duplicates and whitespace-only entries, so " A, ,B" gives
            // ["A", "", "B"].
            return acNightShiftExcept
                .Split(',', System.StringSplitOptions.RemoveEmptyEntries)
                .Select(c => c.Trim())
                .ToList();
        }

        public IEnumerable<NightEntryTypeExceptItemDto> GetNightEntryTypeExcepts()
        {
            var param = _thrParam2Manager.GetFirst();
            if (param == null || string.IsNullOrWhiteSpace(param.AcNightEntryTypeExcept))
            {
                return Enumerable.Empty<NightEntryTypeExceptItemDto>();
            }

            // The Select is not materialised, so each enumeration of the result calls GetBySetOf
            // again for every code.
            return ParseNightEntryTypeCodes(param.AcNightEntryTypeExcept)
                .Select(code =>
                {
                    var entryType = _calendarEntryTypeManager.GetBySetOf(code);
                    return new NightEntryTypeExceptItemDto
                    {
                        AcSetOf = code,
                        AcName = entryType?.AcName ?? code,
                        AnQid = entryType?.AnQid ?? 0
                    };
                });
        }

        public bool AddNightEntryType(NightEntryTypeAddRequest request, int userId)
        {
            if (request == null || string.IsNullOrWhiteSpace(request.AcSetOf))
            {
                return false;
            }

            // Trims before the lookup and stores the trimmed code, so " X " is saved as "X".
            var acSetOf = request.AcSetOf.Trim();
            var entryType = _calendarEntryTypeManager.GetBySetOf(acSetOf);
            if (!IsEligibleNightEntryCalendarType(entryType))
            {
                return false;
            }

            var param = _thrParam2Manager.GetFirst();
            if (param == null)
            {
                return false;
            }

            var current = ParseNightEntryTypeCodes(param.AcNightEntryTypeExcept);
            // Duplicate check ignores case, matching ParseNightEntryTypeCodes, so "x" is refused
            // when "X" is stored.
            if (current.Any(c => string.Equals(c, acSetOf, System.StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            current.Add(acSetOf);
            current.Sort(System.StringComparer.OrdinalIgnoreCase);
            _thrParam2Manager.UpdateNightEntryTypeExcept(string.Join(",", current), userId);
            return true;
        }

        public bool UpdateNightEntryType(NightEntryTypeUpdateRequest request, int userId)
        {
            if (!TryNormalizeNightEntryTypeUpdate(request, out var oldSet, out var newSet))
            {
                return false;
            }

            // Old and new codes that differ only in case count as no change and return true
            // without writing, even when the old code is not stored.
            if (string.Equals(oldSet, newSet, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Eligibility of the new code is checked before the record is loaded, so an ineligible
            // target fails without reading the list.
            var newEntryType = _calendarEntryTypeManager.GetBySetOf(newSet);
            if (!IsEligibleNightEntryCalendarType(newEntryType))
            {
                return false;
            }

            var param = _thrParam2Manager.GetFirst();
            if (param == null)
            {
                return false;
            }

            var current = ParseNightEntryTypeCodes(param.AcNightEntryTypeExcept);
            if (!TryReplaceNightEntryTypeCode(current, oldSet, newSet))
            {
                return false;
            }

            // The replacement keeps the old slot, and sorting afterwards puts the list back into
            // case-insensitive order.
            current.Sort(System.StringComparer.OrdinalIgnoreCase);
            _thrParam2Manager.UpdateNightEntryTypeExcept(string.Join(",", current), userId);
            return true;
        }

        public bool DeleteNightEntryType(string acSetOf, int userId)
        {
            if (string.IsNullOrWhiteSpace(acSetOf))
            {
                return false;
            }

            var param = _thrParam2Manager.GetFirst();
            if (param == null)
            {
                return false;
            }

            var toRemove = acSetOf.Trim();
            var current = ParseNightEntryTypeCodes(param.AcNightEntryTypeExcept);
            // The parsed list has no case-insensitive duplicates, so at most one entry is removed;
            // the rest keep their order and are not re-sorted.
            var removed = current.RemoveAll(c =>
                string.Equals(c, toRemove, System.StringComparison.OrdinalIgnoreCase));
            if (removed == 0)
            {
                return false;
            }

            _thrParam2Manager.UpdateNightEntryTypeExcept(string.Join(",", current), userId);
            return true;
        }

        private static bool IsEligibleNightEntryCalendarType(TPASetCalendarEntryType et)
        {
            // Null, a different AcType, or any AcActive other than exactly "T" makes the entry
            // type ineligible.
            return et != null
                && et.AcType == CalendarEntryTypeCodeTimeIntervals
                && et.AcActive == "T";
        }

        private static bool TryNormalizeNightEntryTypeUpdate(
            NightEntryTypeUpdateRequest request,
            out string oldSet,
            out string newSet)
        {
            // Out parameters must be assigned on every path, so both start as null for the failure
            // return.
            oldSet = null;
            newSet = null;
            if (request == null || string.IsNullOrWhiteSpace(request.OldAcSetOf) || string.IsNullOrWhiteSpace(request.NewAcSetOf))
            {
                return false;
            }

            oldSet = request.OldAcSetOf.Trim();
            newSet = request.NewAcSetOf.Trim();
            return true;
        }

        private static bool TryReplaceNightEntryTypeCode(List<string> current, string oldSet, string newSet)
        {
            // The old code is found ignoring case, so "ab" in the list matches a request for "AB".
            var oldIndex = current.FindIndex(c => string.Equals(c, oldSet, System.StringComparison.OrdinalIgnoreCase));
            if (oldIndex < 0)
            {
                return false;
            }

            // The c != oldSet test is ordinal and case-sensitive; from UpdateNightEntryType old
            // and new already differ ignoring case, so it never skips an entry that matches newSet
            // there.
            if (current.Any(c => c != oldSet && string.Equals(c, newSet, System.StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            // Writes the new spelling into the old position, so the caller can sort without losing
            // the entry.
            current[oldIndex] = newSet;
            return true;
        }

        private static List<string> ParseNightEntryTypeCodes(string acNightEntryTypeExcept)
        {
            if (string.IsNullOrWhiteSpace(acNightEntryTypeExcept))
            {
                return new List<string>();
            }

            var list = new List<string>();
            var seen = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            // The HashSet ignores case and keeps the first spelling seen, so "b, A ,a,,B" parses
            // to ["b", "A"].
            foreach (var part in acNightEntryTypeExcept.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var trimmed = part.Trim();
                // Entries that are only spaces survive RemoveEmptyEntries, so they are dropped
                // here after Trim.
                if (trimmed.Length == 0)
                {
                    continue;
                }

                if (seen.Add(trimmed))
                {
                    list.Add(trimmed);
                }
            }

            return list;
        }
    }
}
