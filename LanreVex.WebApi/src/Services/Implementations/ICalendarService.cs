/*
 * Builds iCalendar text for a single event. Create or update produces method PUBLISH or REQUEST
 * with status CONFIRMED; cancel produces method CANCEL with status CANCELLED. Both use the
 * calendar row's `AnQid` as UID and its `AnSequence` (null as 0) as SEQUENCE, so a cancel or
 * update refers to the same event id. DTSTAMP is the current UTC time.
 */
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using Ical.Net.Serialization;

using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Implementations;

public class ICalendarService : IICalendarService
{
    public string CreateOrUpdateCalendarEvent(EventItem item, TTmCalendar ttmCalendar, bool isCreate = false)
    {
        // With `isCreate` true the method is PUBLISH; with the default false it is REQUEST.
        var method = isCreate ? "PUBLISH" : "REQUEST";
        var calendar = new Calendar
        {
            Method = method
        };

        // Create a calendar event
        var calendarEvent = new CalendarEvent
        {
            Start = new CalDateTime(item.Start),
            End = new CalDateTime(item.End),
            Summary = item.Text,
            Description = item.Description,
            Location = item.Location,
            Uid = ttmCalendar.AnQid.ToString(),
            Status = "CONFIRMED",
            Sequence = (int)(ttmCalendar.AnSequence ?? 0),
            DtStamp = new CalDateTime(DateTime.UtcNow)
        };
        // The calendar holds exactly this one event when serialized.
        calendar.Events.Add(calendarEvent);

        // Serialize the calendar to a string and return it
        var serializer = new CalendarSerializer();
        var serializedCalendar = serializer.SerializeToString(calendar);
        return serializedCalendar;
    }

    /// <summary>
    /// `TPACalendar` must be loaded, and its start and end dates must be set, since the casts to
    /// `DateTime` throw on null.
    /// </summary>
    public string CancelCalendarEvent(TTmCalendar ttmCalendar)
    {
        // Canceling an iCalendar event
        var cancelCalendar = new Calendar
        {
            Method = "CANCEL"
        };

        var cancelEvent = new CalendarEvent
        {
            Start = new CalDateTime((DateTime)ttmCalendar.TPACalendar.AdDateStart),
            End = new CalDateTime((DateTime)ttmCalendar.TPACalendar.AdDateEnd),
            Summary = ttmCalendar.AcName,
            Description = ttmCalendar.TPACalendar.AcNote,
            Location = ttmCalendar.AcLocation,
            Uid = ttmCalendar.AnQid.ToString(),
            Status = "CANCELLED",
            Sequence = (int)(ttmCalendar.AnSequence ?? 0),
            DtStamp = new CalDateTime(DateTime.UtcNow)
        };
        cancelCalendar.Events.Add(cancelEvent);
        // Serialize the cancel calendar to a string
        var cancelSerializer = new CalendarSerializer();
        // The returned text carries the same UID as the event it cancels.
        var serializedCancelCalendar = cancelSerializer.SerializeToString(cancelCalendar);

        return serializedCancelCalendar;
    }
}
