/*
 * Defines the MF work order status codes and turns a code into its localized label. It also builds
 * a dropdown list with an id, a label and a display colour for each status, plus an All entry. The
 * lookup property calls the private builder, which calls ToString for every label, so labels are
 * read from Localizer.Loc on each access.
 */
using LanreVex.BackOffice.Models;
using System.Collections.Generic;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Enums
{
    public class WorkOrderMFStatus
    {
        /// <summary>
        /// All is the empty string and acts as the no-filter entry. InProgress shares the code "D"
        /// with the SE status set.
        /// </summary>
        public const string All = "";
        public const string Planned = "P";
        public const string Opened = "O";
        public const string Reserved = "I";
        public const string Released = "R";
        public const string InProgress = "D";
        public const string PartiallyFinished = "E";
        public const string Finished = "Z";

        /// <summary>
        /// Each access returns a new list, so callers can sort or change it without affecting
        /// others.
        /// </summary>
        public static List<DropdownModel> StatusMFLookup
        {
            get
            {
                return GetStatusMFLookup();
            }
        }

        /// <summary>
        /// The codes must be const because switch case labels must be constants. Any code not
        /// listed falls to default and gets the All label; this covers All itself, null and unknown
        /// codes such as "X".
        /// </summary>
        public static string ToString(string data)
        {
            switch (data)
            {
                case Planned:
                    return Localizer.Loc.WOStatus_Planned;
                case Opened:
                    return Localizer.Loc.WOStatus_Opened;
                case Reserved:
                    return Localizer.Loc.WOStatus_Reserved;
                case Released:
                    return Localizer.Loc.WOStatus_Released;
                case InProgress:
                    return Localizer.Loc.WOStatus_InProgress;
                case PartiallyFinished:
                    return Localizer.Loc.WOStatus_PartialyFinished;
                case Finished:
                    return Localizer.Loc.WOStatus_Finished;
                default:
                    return Localizer.Loc.All;
            }
        }

        /// <summary>
        /// Builds eight entries in a fixed order, starting with All and ending with Finished.
        /// Display holds a hex colour string, and All and Planned share the same value.
        /// </summary>
        private static List<DropdownModel> GetStatusMFLookup()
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
                    Id = Planned,
                    Name = ToString(Planned),
                    Display = "#000000",
                },
                new DropdownModel()
                {
                    Id = Opened,
                    Name = ToString(Opened),
                    Display = "#008000",
                },
                new DropdownModel()
                {
                    Id = Reserved,
                    Name = ToString(Reserved),
                    Display = "#008080",
                },
                new DropdownModel()
                {
                    Id = Released,
                    Name = ToString(Released),
                    Display = "#0000ff",
                },
                new DropdownModel()
                {
                    Id = InProgress,
                    Name = ToString(InProgress),
                    Display = "#800000",
                },
                new DropdownModel()
                {
                    Id = PartiallyFinished,
                    Name = ToString(PartiallyFinished),
                    Display = "#800080",
                },
                new DropdownModel()
                {
                    Id = Finished,
                    Name = ToString(Finished),
                    Display = "#ff0000",
                }
            };
        }
    }
}
