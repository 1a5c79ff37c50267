/*
 * Single-letter duration unit codes, plus a list that holds all six of them in order from second
 * to month.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.Enums
{
    public static class Durations
    {
        public const string Second = "S";
        public const string Minute = "M";
        public const string Hour = "H";
        public const string Day = "D";
        public const string Week = "W";
        public const string Month = "O";

        /// <summary>
        /// This is a public, mutable static field, so a change made through it is seen by every
        /// user. Month is "O", which keeps it distinct from Minute's "M".
        /// </summary>
        public static List<string> TimeDurations = new List<string>
        {
            Second,
            Minute,
            Hour,
            Day,
            Week,
            Month
        };
    }

}
