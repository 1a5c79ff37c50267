/*
 * Defines the SE work order status codes and maps each one to a localized label. It also builds a
 * dropdown list with an All entry and a display colour for each status, in the same shape as the
 * MF set.
 */
using LanreVex.BackOffice.Models;
using System.Collections.Generic;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Enums
{
    public class WorkOrderSEStatus
    {
        /// <summary>
        /// InProgress uses "D", the same code as WorkOrderMFStatus.InProgress, and ToString gives
        /// both the same label.
        /// </summary>
        public const string All = "";
        public const string UnFinishedSE = "N";
        public const string LanchedSE = "L";
        public const string InProgress = "D";
        public const string FinishedSE = "I";

        /// <summary>
        /// Builds a new list on each access, with labels read from Localizer.Loc at that time.
        /// </summary>
        public static List<DropdownModel> StatusSELookup
        {
            get
            {
                return GetStatusSELookup();
            }
        }

        /// <summary>
        /// The empty All code, null and any unlisted code return the All label. This includes
        /// MF-only codes such as "P", which also fall to the default here.
        /// </summary>
        public static string ToString(string data)
        {
            switch (data)
            {
                case UnFinishedSE:
                    return Localizer.Loc.WOStatusSE_UnFinished;
                case LanchedSE:
                    return Localizer.Loc.WOStatusSE_Lanched;
                case InProgress:
                    return Localizer.Loc.WOStatus_InProgress;
                case FinishedSE:
                    return Localizer.Loc.WOStatusSE_Finished;
                default:
                    return Localizer.Loc.All;
            }
        }

        /// <summary>
        /// Builds five entries with All first. All and LanchedSE share the same Display value.
        /// </summary>
        private static List<DropdownModel> GetStatusSELookup()
        {
            return new List<DropdownModel>()
            {
                new DropdownModel()
                {
                    Id = All,
                    Name = ToString(All),
                    Display = "#000000",
                },
                new DropdownModel()
                {
                    Id = UnFinishedSE,
                    Name = ToString(UnFinishedSE),
                    Display = "#008000",
                },
                new DropdownModel()
                {
                    Id = LanchedSE,
                    Name = ToString(LanchedSE),
                    Display = "#000000",
                },
                new DropdownModel()
                {
                    Id = InProgress,
                    Name = ToString(InProgress),
                    Display = "#800000",
                },
                new DropdownModel()
                {
                    Id = FinishedSE,
                    Name = ToString(FinishedSE),
                    Display = "#ff0000",
                },
            };
        }
    }
}
