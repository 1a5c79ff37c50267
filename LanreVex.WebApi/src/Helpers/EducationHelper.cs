/*
 * Builds the education-type filter options and works out an end date or end time by adding a
 * duration, read from free text, to a start date. CalculateDateEndTime calls CalculateDateEnd and
 * keeps only the time of day.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Enums;
using System.Text.RegularExpressions;

namespace LanreVex.WebApi.Helpers
{
    public static class EducationHelper
    {
        public static IEnumerable<EducationTypeFilterData> GetEducationTypes()
        {
            // Adds one entry per key of EducationType.Types, in that collection's key order, and
            // looks up each name by its key.
            var result = new List<EducationTypeFilterData>();
            var keys = EducationType.Types.Keys;

            foreach (var key in keys)
            {
                var educationTypeFilterData = new EducationTypeFilterData
                {
                    EducationType = key,
                    EducationTypeName = EducationType.Types.GetValueOrDefault(key)
                };

                result.Add(educationTypeFilterData);
            }

            return result;
        }

        public static DateTime? CalculateDateEnd(DateTime? adDate, string acDuration)
        {
            if (!adDate.HasValue || string.IsNullOrEmpty(acDuration) || acDuration == "0")
                return adDate;

            // Up to three digit runs are read in order as hours, minutes and seconds, and any
            // other text is ignored. For example, "1:15:30" adds 1 h 15 min 30 s and "2h 30" adds
            // 2 h 30 min. A fourth run is dropped. Text with no digits adds zero, and a run too
            // large for int makes int.Parse throw.
            string normalizedDuration = string.Join(" ", acDuration.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            var regex = new Regex(@"\d+");
            var matches = regex.Matches(normalizedDuration);

            int hours = 0, minutes = 0, seconds = 0;

            if (matches.Count >= 1)
                hours = int.Parse(matches[0].Value);
            if (matches.Count >= 2)
                minutes = int.Parse(matches[1].Value);
            if (matches.Count >= 3)
                seconds = int.Parse(matches[2].Value);

            var duration = new TimeSpan(hours, minutes, seconds);

            var result = adDate.Value.Add(duration);

            return result;
        }

        public static TimeSpan? CalculateDateEndTime(DateTime? adDate, string acDuration)
        {
            var result = CalculateDateEnd(adDate, acDuration);

            // Only the time of day is kept, so a day rollover is lost: 23:00 plus "2" gives 01:00.
            return result?.TimeOfDay;
        }
    }
}
