/*
 * Defines two fixed sets of active/inactive filter choices, one keyed by integers and one by
 * string flags, each pairing an id with a localized label. Both helpers reuse the same three
 * labels and list their choices in the same order, and the entries are shared static instances
 * whose properties only their constructors can set.
 */
using System.Collections.Generic;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Enums
{
    public class ActiveStatusHelper
    {
        /// <summary>
        /// The ids do not follow list order: Values yields 2, 1, 3. Each Name is read from
        /// Localizer.Loc once, when the class is first used, and is kept after that.
        /// </summary>
        public static readonly ActiveStatusData ActiveOnly = new ActiveStatusData(2, Localizer.Loc.ActiveOnly);
        public static readonly ActiveStatusData ActiveAndInactive = new ActiveStatusData(1, Localizer.Loc.ActiveAndInactive);
        public static readonly ActiveStatusData InactiveOnly = new ActiveStatusData(3, Localizer.Loc.InactiveOnly);

        public static IEnumerable<ActiveStatusData> Values => new List<ActiveStatusData> { ActiveOnly, ActiveAndInactive, InactiveOnly };
    }

    public class ActiveStatusFlagHelper
    {
        public static readonly ActiveStatusFlagData ActiveOnly = new ActiveStatusFlagData("T", Localizer.Loc.ActiveOnly);
        /// <summary>
        /// The combined choice has an empty id, while the single-status choices use "T" and "F".
        /// </summary>
        public static readonly ActiveStatusFlagData ActiveAndInactive = new ActiveStatusFlagData(string.Empty, Localizer.Loc.ActiveAndInactive);
        public static readonly ActiveStatusFlagData InactiveOnly = new ActiveStatusFlagData("F", Localizer.Loc.InactiveOnly);

        /// <summary>
        /// Each access builds a new list, so callers may change it freely, but the items in it are
        /// the shared static instances.
        /// </summary>
        public static IEnumerable<ActiveStatusFlagData> Values => new List<ActiveStatusFlagData> { ActiveOnly, ActiveAndInactive, InactiveOnly };
    }

    public class ActiveStatusData
    {
        public ActiveStatusData(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
    }

    public class ActiveStatusFlagData
    {
        public ActiveStatusFlagData(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
    }
}
