/*
 * Builds the list of education type filter entries from the EducationType.Types map, and works out
 * an end date by adding a free-text duration to a start date. CalculateDateEndTime calls
 * CalculateDateEnd and keeps only the time of day from its result.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Enums;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LanreVex.WebApi.Helpers;

public static class EducationHelper
{
    public static IEnumerable<EducationTypeFilterData> GetEducationTypes()
    {
        var typeKeys = EducationType.Types.Keys;

        var data = new List<EducationTypeFilterData>();

        foreach (var key in typeKeys)
        {
            var item = new EducationTypeFilterData()
            {
                EducationType = key,
                EducationTypeName = EducationType.Types.GetValueOrDefault(key)
            };
            data.Add(item);
        }

        return data;
    }

    public static DateTime? CalculateDateEnd(DateTime? adDate, string? acDuration)
    {
        // A missing date comes back as null, and a blank or "0" duration gives back the start date
        // unchanged.
        if (!adDate.HasValue ||
            string.IsNullOrEmpty(acDuration) ||
            acDuration == "0" // Parser can set default values
            ) return adDate;

        var duration = string.Join(" ", acDuration.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

        var regex = new Regex(@"\d+");
        var matches = regex.Matches(duration);

        var days = 0;
        var hours = 0;
        var minutes = 0;

        // The first three digit runs in the text are read in order as days, hours and minutes, and
        // the words between them are ignored. For example, "2 days 3 h 15 min" adds 2 days, 3
        // hours and 15 minutes. "1.5" is read as 1 day and 5 hours. Any numbers after the third
        // are dropped.
        if (matches.Count >= 1)
            days = int.Parse(matches[0].Value);
        if (matches.Count >= 2)
            hours = int.Parse(matches[1].Value);
        if (matches.Count >= 3)
            minutes = int.Parse(matches[2].Value);

        var timeSpan = new TimeSpan(days, hours, minutes, 0);

        var result = adDate.Value.Add(timeSpan);

        return result;
    }

    public static TimeSpan? CalculateDateEndTime(DateTime? adDate, string? acDuration)
    {
        DateTime? dateTime = CalculateDateEnd(adDate, acDuration);

        // This is null only when adDate is null, because CalculateDateEnd otherwise returns a
        // date.
        if (dateTime is null) return null;

        return dateTime.Value.TimeOfDay;
    }
}
