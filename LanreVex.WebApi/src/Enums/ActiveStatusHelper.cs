/*
 * Defines three fixed filter choices, each pairing an integer id with a localized label, and
 * yields them in a set order for building choice lists. The ids run 2, 1, 3 in that order, so list
 * position and id are not the same thing.
 */
using System.Collections.Generic;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.WebApi.Enums
{
    public class ActiveStatusHelper
    {
        public static readonly ActiveStatusData ActiveOnly = new ActiveStatusData(2, Loc.ActiveOnly);
        public static readonly ActiveStatusData ActiveAndInactive = new ActiveStatusData(1, Loc.ActiveAndInactive);
        public static readonly ActiveStatusData InactiveOnly = new ActiveStatusData(3, Loc.InactiveOnly);
        
        /// <summary>
        /// Each enumeration yields the same three static instances, so callers can match entries by
        /// reference or by Id.
        /// </summary>
        public static IEnumerable<ActiveStatusData> Values
        {
            get
            {
                yield return ActiveOnly;
                yield return ActiveAndInactive;
                yield return InactiveOnly;

            }
        }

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
}
