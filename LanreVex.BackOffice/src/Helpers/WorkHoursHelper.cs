/*
 * Static helpers supply the lookup lists, time formatting and visibility checks for the work-hours
 * and shift screens, plus the side menu of the settings area. Times are handled as whole minutes
 * from midnight: the hour lookup, the slot search in GetSetWhItem and ToPeriod all use that unit.
 * GetSetWhItem and GetSetWhDayItem search a TaHourWorkM's items by day offset, while the two
 * visibility checks decide whether a shift's name or period text fits into a given hour cell. The
 * class holds no state, so its methods can be called in any order. GetMenuItems runs a permission
 * check for each menu entry against the passed IAuthInfo and returns only the entries that pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Sealed and made up only of static members, so instances carry nothing; each list method
    /// builds a new list on every call, and callers may change the result without affecting later
    /// calls.
    /// </summary>
    public sealed class WorkHoursHelper
    {
        /// <summary>
        /// Returns the first item of the given day whose time range contains the given moment, or
        /// null when setWorkHours, its Items or a match is missing.
        /// </summary>
        public static TaHourWork GetSetWhItem(TaHourWorkM setWorkHours, int day, double hours)
        {
            // Fractional hours become minutes, e.g. 8.5 hours gives 510, so the value can be
            // compared with Begin and End.
            var minutes = hours * 60;
            // The range is half-open: Begin 480 and End 540 match 510 and 480 but not 540. Items
            // with Begin equal to End are empty and skipped, so an item 510–510 never matches.
            return setWorkHours?.Items?.FirstOrDefault(q => q.DelayDays == day 
                                                            && q.Begin != q.End 
                                                            && q.Begin <= minutes 
                                                            && q.End > minutes);
        }

        public static TaHourWork GetSetWhDayItem(TaHourWorkM setWorkHours, int day)
        {
            // Unlike GetSetWhItem this ignores times and returns the first item with the day
            // offset, or null when nothing matches or the set or its items are null.
            return setWorkHours?.Items?.FirstOrDefault(q => q.DelayDays == day);
        }

        public static string GetShiftTypeText(string shiftType)
        {
            // Keys are compared as strings, so "3" finds the third type; an unknown or null
            // shiftType makes Find return null, and the method then returns null instead of
            // throwing.
            var type = GetShiftTypes().Find(q => q.Key.ToString() == shiftType);
            return type?.Name;
        }

        public static List<LookupItemResponse> GetShiftTypes()
        {
            // Keys are the strings "1" to "5", each paired with a localized shift type name.
            return new List<LookupItemResponse>
            {
                new LookupItemResponse("1", Loc.TaShiftType1),
                new LookupItemResponse("2", Loc.TaShiftType2),
                new LookupItemResponse("3", Loc.TaShiftType3),
                new LookupItemResponse("4", Loc.TaShiftType4),
                new LookupItemResponse("5", Loc.TaShiftType5)
            };
        }

        public static List<LookupItemResponse> GetDelayDays()
        {
            // -1 stands for the current day and comes first, ahead of the numbered offsets.
            var result = new List<LookupItemResponse>
            {
                new LookupItemResponse(-1, Loc.TaCurrentDay)
            };

            // Runs from 1 to 30 inclusive, so the list has 31 entries in all including the current
            // day.
            for (int i = 1; i < 31; i++)
            {
                // Labels are the localized day word followed by the offset, e.g. "+3" for i = 3.
                result.Add(new LookupItemResponse(i, $"{Loc.TaDay} +{i}"));
            }
            return result;
        }

        public static List<LookupItemResponse> GetHours()
        {
            var result = new List<LookupItemResponse>();

            // One entry per full hour, 24 in total, keys 0 to 1380.
            for (int i = 0; i < 24; i++)
            {
                // Key is minutes from midnight and label is the hour as HH:00, e.g. i = 9 gives
                // key 540 and "09:00".
                result.Add(new LookupItemResponse(i * 60, i.ToString("D2") + ":00"));
            }

            return result;
        }

        public static List<LookupItemResponse> GetOperations()
        {
            // Three operations keyed by "n", "+" and "-", each with a localized label.
            return new List<LookupItemResponse>
            {
                new LookupItemResponse("n", Loc.OpNothing),
                new LookupItemResponse("+", Loc.OpAdd),
                new LookupItemResponse("-", Loc.OpSub),
            };
        }

        public static List<LookupItemResponse> GetMainColors()
        {
            // Keys are hex color codes and values are short labels; list order is the order shown
            // to the user.
            return new List<LookupItemResponse>
            {
                new LookupItemResponse("#D14C14", "DL 1"),
                new LookupItemResponse("#E0D853", "DL 2"),
                new LookupItemResponse("#A6BE0E", "DL 3"),
                new LookupItemResponse("#F15C23", "PX 1"),
                new LookupItemResponse("#B6B6AD", "PX 2"),
                new LookupItemResponse("#44BE6D", "PX 3"),
                new LookupItemResponse("#5C7CDA", "PX 4"),
                new LookupItemResponse("#7FC22F", "PX 5"),
                new LookupItemResponse("#875FBE", "PX 6"),
                new LookupItemResponse("#E7CF00", "PX 7"),
                new LookupItemResponse("#2D6202", "PX 8"),
                new LookupItemResponse("#E7AD00", "PX 9"),
                new LookupItemResponse("#849CE3", "PX 10"),
                new LookupItemResponse("#9ED162", "PX 11"),
                new LookupItemResponse("#A486CE", "PX 12"),
                new LookupItemResponse("#EDDB3E", "PX 13"),
                new LookupItemResponse("#DE585B", "PX 14"),
                new LookupItemResponse("#EDC13E", "PX 15"),
                new LookupItemResponse("#9EB1E9", "PX 16"),
                new LookupItemResponse("#B3DB83", "PX 17"),
                new LookupItemResponse("#B7A0D8", "PX 18"),
                new LookupItemResponse("#F1E267", "PX 19"),
                new LookupItemResponse("#E57B7E", "PX 20"),
                new LookupItemResponse("#F1CE67", "PX 21"),
            };
        }

        public static List<LookupItemResponse> GetPAColors()
        {
            // Keys are hex color codes with the color name as label. Keys are not unique, e.g.
            // #000000 appears under several names and #FFFFFF under several others, so a key alone
            // does not point to one entry.
            return new List<LookupItemResponse>
            {
                new LookupItemResponse("#000000", "clBlack"),
                new LookupItemResponse("#800000", "clMaroon"),
                new LookupItemResponse("#008000", "clGreen"),
                new LookupItemResponse("#808000", "clOlive"),
                new LookupItemResponse("#000080", "clNavy"),
                new LookupItemResponse("#800080", "clPuprple"),
                new LookupItemResponse("#008080", "clTeal"),
                new LookupItemResponse("#808080", "clGray"),
                new LookupItemResponse("#C0C0C0", "clSilver"),
                new LookupItemResponse("#FF0000", "clRed"),
                new LookupItemResponse("#00FF00", "clLime"),
                new LookupItemResponse("#FFFF00", "clYellow"),
                new LookupItemResponse("#0000FF", "clBlue"),
                new LookupItemResponse("#FF00FF", "clFuchsia"),
                new LookupItemResponse("#00FFFF", "clAqua"),
                new LookupItemResponse("#FFFFFF", "clWhite"),
                new LookupItemResponse("#C0DCC0", "clMoneyGreen"),
                new LookupItemResponse("#A6CAF0", "clSkyBlue"),
                new LookupItemResponse("#FFFBF0", "clCream"),
                new LookupItemResponse("#A0A0A4", "clMedGray"),
                new LookupItemResponse("#B4B4B4", "clActiveBorder"),
                new LookupItemResponse("#99B4D1", "clActiveCaption"),
                new LookupItemResponse("#ABABAB", "clAppWorkSpace"),
                new LookupItemResponse("#000000", "clBackground"),
                new LookupItemResponse("#F0F0F0", "clBtnFace"),
                new LookupItemResponse("#FFFFFF", "clBtnHighlight"),
                new LookupItemResponse("#A0A0A0", "clBtnShadow"),
                new LookupItemResponse("#000000", "clBtnText"),
                new LookupItemResponse("#000000", "clCaptionText"),
                new LookupItemResponse("#000000", "clDefault"),
                new LookupItemResponse("#B9D1EA", "clGradientActiveCaption"),
                new LookupItemResponse("#D7E4F2", "clGradientInactiveCaption"),
                new LookupItemResponse("#6D6D6D", "clGrayText"),
                new LookupItemResponse("#0078D7", "clHighlight"),
                new LookupItemResponse("#FFFFFF", "clHighlightText"),
                new LookupItemResponse("#0066CC", "clHotLight"),
                new LookupItemResponse("#F4F7FC", "clInactiveBorder"),
                new LookupItemResponse("#BFCDDB", "clInactiveCaption"),
                new LookupItemResponse("#000000", "clInactiveCaptionText"),
                new LookupItemResponse("#FFFFE1", "clInfoBk"),
                new LookupItemResponse("#000000", "clInfoText"),
                new LookupItemResponse("#F0F0F0", "clMenu"),
                new LookupItemResponse("#F0F0F0", "clMenuBar"),
                new LookupItemResponse("#0078D7", "clMenuHighlight"),
                new LookupItemResponse("#000000", "clMenuText"),
                new LookupItemResponse("#FFFFFF", "clNone"),
                new LookupItemResponse("#C8C8C8", "clScrollBar"),
                new LookupItemResponse("#696969", "cl3DDkShadow"),
                new LookupItemResponse("#E3E3E3", "cl3DLight"),
                new LookupItemResponse("#FFFFFF", "clWindow"),
                new LookupItemResponse("#646464", "clWindowFrame"),
                new LookupItemResponse("#000000", "clWindowText"),
            };
        }

        public static List<LookupItemResponse> GetIcons()
        {
            // Each item gets only a key, a Font Awesome icon class name; blank lines only group
            // related icons in the source.
            return new List<LookupItemResponse>
            {
                new LookupItemResponse("fa-home"),
                new LookupItemResponse("fa-briefcase"),
                new LookupItemResponse("fa-building"),
                new LookupItemResponse("fa-store"),
                new LookupItemResponse("fa-graduation-cap"),
                new LookupItemResponse("fa-door-open"),
                new LookupItemResponse("fa-warehouse-alt"),
                new LookupItemResponse("fa-truck"),
                new LookupItemResponse("fa-truck-loading"),
                new LookupItemResponse("fa-dolly"),
                new LookupItemResponse("fa-box-alt"),
                new LookupItemResponse("fa-boxes"),
                new LookupItemResponse("fa-hard-hat"),

                new LookupItemResponse("fa-shopping-cart"),
                new LookupItemResponse("fa-utensils"),
                new LookupItemResponse("fa-hamburger"),
                new LookupItemResponse("fa-couch"),
                new LookupItemResponse("fa-mug-hot"),
                new LookupItemResponse("fa-bed"),

                new LookupItemResponse("fa-map-marker-alt"),
                new LookupItemResponse("fa-route"),
                new LookupItemResponse("fa-globe"),
                new LookupItemResponse("fa-umbrella-beach"),
                new LookupItemResponse("fa-plane"),
                new LookupItemResponse("fa-car"),
                new LookupItemResponse("fa-car-mechanic"),
                new LookupItemResponse("fa-tools"),

                new LookupItemResponse("fa-briefcase-medical"),
                new LookupItemResponse("fa-stethoscope"),
                new LookupItemResponse("fa-wheelchair"),
                new LookupItemResponse("fa-thermometer-half"),
                new LookupItemResponse("fa-band-aid"),

                new LookupItemResponse("fa-comments"),
                new LookupItemResponse("fa-phone"),
                new LookupItemResponse("fa-handshake"),
                new LookupItemResponse("fa-envelope-open-text"),
                new LookupItemResponse("fa-print"),
                new LookupItemResponse("fa-file-alt"),
                new LookupItemResponse("fa-paperclip"),
                new LookupItemResponse("fa-image"),

                new LookupItemResponse("fa-cash-register"),
                new LookupItemResponse("fa-calculator"),
                new LookupItemResponse("fa-money-bill-wave"),
                new LookupItemResponse("fa-calendar-alt"),
                new LookupItemResponse("fa-clock"),

                new LookupItemResponse("fa-check"),
                new LookupItemResponse("fa-times"),
                new LookupItemResponse("fa-ban"),
                new LookupItemResponse("fa-info"),
                new LookupItemResponse("fa-exclamation-triangle"),
                new LookupItemResponse("fa-bell"),

                new LookupItemResponse("fa-user"),
                new LookupItemResponse("fa-eye"),
                new LookupItemResponse("fa-thumbs-up"),
                new LookupItemResponse("fa-thumbs-down"),
                new LookupItemResponse("fa-tag"),
                new LookupItemResponse("fa-star"),
                new LookupItemResponse("fa-flag"),

                new LookupItemResponse("fa-code"),
                new LookupItemResponse("fa-random"),
                new LookupItemResponse("fa-cogs"),
                new LookupItemResponse("fa-unlock"),
                new LookupItemResponse("fa-hourglass-half"),

                new LookupItemResponse("fa-baby"),
                new LookupItemResponse("fa-baby-carriage"),
                new LookupItemResponse("fa-hands-helping"),
                new LookupItemResponse("fa-hands-heart"),
                new LookupItemResponse("fa-hand-holding-medical"),
                new LookupItemResponse("fa-tint"),
                new LookupItemResponse("fa-user-hard-hat"),
                new LookupItemResponse("fa-user-injured"),
                new LookupItemResponse("fa-syringe"),
                new LookupItemResponse("fa-medal"),
                new LookupItemResponse("fa-fire-extinguisher"),
                new LookupItemResponse("fa-fire-alt"),
                new LookupItemResponse("fa-smile-plus"),

            };
        }

        public static string ToPeriod(int begin, int end)
        {
            // Integer division and remainder split minutes into hours and minutes padded to two
            // digits, e.g. 510 and 1020 give "08:30 - 17:00". Values are not wrapped at midnight,
            // so 1500 gives "25:00".
            return $"{(begin / 60).ToString("D2")}:{(begin % 60).ToString("D2")}" +
                   $" - {(end / 60).ToString("D2")}:{(end % 60).ToString("D2")}";
        }

        public static bool IsShiftNameVisible(int? begin, int? end, double hour, string shiftTypeText)
        {
            // Null begin or end makes the lifted comparisons false, so the result is false.
            // Otherwise the shift must last at least 45 minutes and begin in the last quarter hour
            // before the hour mark; for hour 9 that is 525 to 539. The text must be longer than
            // two characters, and the null check keeps Length from being read on null. Example:
            // begin 530, end 600, text "Day" gives true.
            return end - begin >= 45 && begin >= hour * 60 - 15 && begin < hour * 60 && !string.IsNullOrEmpty(shiftTypeText) && shiftTypeText.Length > 2;
        }

        public static bool IsShiftPeriodVisible(int? begin, int? end, double hour)
        {
            // Needs at least 90 minutes of length and a begin in the first quarter of the previous
            // hour, for hour 9 from 480 to 494. A begin or end of 0 is rejected, so a shift
            // starting at midnight never shows its period. Null begin or end gives false. Example:
            // begin 480, end 600, hour 9 gives true.
            return end - begin >= 90 && begin >= hour * 60 - 60 && begin < hour * 60 - 45 && begin != 0 && end != 0;
        }

        public static IEnumerable<SideMenuModel> GetMenuItems(IAuthInfo authInfo)
        {
            // All five entries are built and their permission checks run when the method is
            // called; the Where filter is lazy but reads only the already stored IsHidden flags,
            // so every enumeration yields the same entries.
            return new List<SideMenuModel>
            {
                new SideMenuModel
                {
                    // Ids are fixed strings "1" to "5" in display order. The first two entries set
                    // no Type, while the last three share one controller and one permission check
                    // and differ by Action and Type.
                    Id = "1",
                    Title = Loc.SetCalendarEntryTypeGroupsTitle,
                    Description = Loc.SetCalendarEntryTypeGroupsDescription,
                    Controller = "SetCalendarEntryTypeGroups",
                    Action = "Index",
                    IsHidden = !authInfo.CanAccessSetCalendarEntryTypeGroups()

                },
                new SideMenuModel
                {
                    Id = "2",
                    Title = Loc.SetWhTitle,
                    Description = Loc.SetWhDescription,
                    Controller = "SetWorkHours",
                    Action = "Index",
                    IsHidden = !authInfo.CanAccessSetWorkHours()
                },
                new SideMenuModel
                {
                    Id = "3",
                    Title = Loc.SetCalEntryTypeTitle,
                    Description = Loc.SetCalEntryTypeDescription,
                    Controller = "SetCalendarEntryTypes",
                    Action = "IndexEntryTypes",
                    Type ="6",
                    IsHidden = !authInfo.CanAccessSetCalendarEntryTypes()
                },
                new SideMenuModel
                {
                    Id = "4",
                    Title = Loc.SetCalEntryVacationTitle,
                    Description = Loc.SetCalEntryVacationDescription,
                    Controller = "SetCalendarEntryTypes",
                    Action = "IndexAbsences",
                    Type ="0",
                    IsHidden = !authInfo.CanAccessSetCalendarEntryTypes()
                },
                new SideMenuModel
                {
                    Id = "5",
                    Title = Loc.SetWhEmployees,
                    Description = Loc.SetCalEntryEmployeesDescription,
                    Controller = "SetCalendarEntryTypes",
                    Action = "IndexEmployees",
                    Type ="2",
                    IsHidden = !authInfo.CanAccessSetCalendarEntryTypes()
                },
                
            }.Where(x => !x.IsHidden);
        }
    }
}
