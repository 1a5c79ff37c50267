/*
 * Reads and writes calendar entries through stored procedures, embedded SQL scripts and the Entity
 * Framework context passed to the base manager. Event lists come from stored procedures whose
 * filter lists are passed as semicolon-joined strings. Single entries are fetched, added, changed
 * or removed as tracked entities. Case event records are written by an embedded script that mostly
 * gets fixed values, after which the warning overloads reload the row and set its warning fields.
 * The scripts write at once, but no method here calls SaveChanges, so entity changes wait until
 * the caller saves the context.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiLibs.Extensions;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Data;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers;

public class TTmCalendarManager : BaseManager<TTmCalendar>, ITTmCalendarManager
{
    public TTmCalendarManager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Truncates milliseconds from DateTime for SQL Server compatibility
    /// </summary>
    private DateTime? TruncateMilliseconds(DateTime? dateTime)
    {
        if (!dateTime.HasValue)
        {
            // A missing date stays null, so an optional start or end reaches the script as null
            // rather than as a default date.
            return null;
        }

        // Rebuilding the value from its parts down to the second drops every tick below a second,
        // not only whole milliseconds, and keeps the original Kind; for example 10:15:30.789
        // becomes 10:15:30.000.
        return new DateTime(
            dateTime.Value.Year,
            dateTime.Value.Month,
            dateTime.Value.Day,
            dateTime.Value.Hour,
            dateTime.Value.Minute,
            dateTime.Value.Second,
            0,
            dateTime.Value.Kind
        );
    }

    /// <summary>
    /// Returns the rows from the calendar stored procedure for the given organizers, cases and
    /// calendar types within the date range; each list is joined with ';' and an empty string
    /// stands in when the joined result is null.
    /// </summary>
    public IEnumerable<SpEventItem> GetEvents(EventListRequest request)
    {
        if (request.DateTo.HasValue)
        {
            // One second is taken off the end, so an end of 00:00:00 becomes 23:59:59 of the day
            // before; the new value is written back onto the caller's request object.
            request.DateTo = request.DateTo.Value.AddSeconds(-1); // Fix for cal display
        }

        // Call Stored Procedure GetCalendar
        return SpCall
            .WithContext(Context)
            .WithParameter("@cSelectedOrganizers", request.Organizers.ToSqlString(';') ??
                                                   string.Empty)
            .WithParameter("@cSelectedCostDrv", request.Cases.ToSqlString(';') ??
                                                string.Empty)
            .WithParameter("@cSelectedCalendarTypes", request.CalendarTypes.ToSqlString(';') ??
                                                      string.Empty)
            .WithParameter("@dDateStart", request.DateFrom)
            .WithParameter("@dDateEnd", request.DateTo)
            .WithSpName("pTM_GetCalendar")
            .ExecuteScript<SpEventItem>().AsEnumerable();
    }

    /// <summary>
    /// Works like GetEvents against the document calendar procedure, but sends no calendar type
    /// filter.
    /// </summary>
    public IEnumerable<SpDocumentEventItem> GetDocumentEvents(EventListRequest request)
    {
        if (request.DateTo.HasValue)
        {
            request.DateTo = request.DateTo.Value.AddSeconds(-1); // Fix for cal display
        }

        // Call Stored Procedure GetDocumentCalendar
        return SpCall
            .WithContext(Context)
            .WithParameter("@cSelectedOrganizers", request.Organizers.ToSqlString(';') ??
                                                   string.Empty)
            .WithParameter("@cSelectedCostDrv", request.Cases.ToSqlString(';') ??
                                                string.Empty)
            .WithParameter("@dDateStart", request.DateFrom)
            .WithParameter("@dDateEnd", request.DateTo)
            .WithSpName("pTM_GetDocumentCalendar")
            .ExecuteScript<SpDocumentEventItem>().AsEnumerable();
    }

    /// <summary>
    /// Returns a deferred query that loads the linked TPACalendar and its TaskTemplate; it runs
    /// only when the caller enumerates it and yields no rows when the id matches nothing.
    /// </summary>
    public IQueryable<TTmCalendar> GetEventById(int anQid)
    {
        return DbEntitySet.Include(x => x.TPACalendar)
            .ThenInclude(x => x.TaskTemplate)
            .Where(x => x.AnQid == anQid);
    }

    /// <summary>
    /// Unlike GetEventById, this query loads no navigation properties.
    /// </summary>
    public IQueryable<TTmCalendar> GetEventByCalendarQId(int calendarQId)
    {
        return DbEntitySet
            .Where(x => x.AnCalendarQid == calendarQId);
    }

    /// <summary>
    /// Links the new entry to its calendar record through timeRecordQId and records the inserting
    /// user; Add only marks the entity as Added.
    /// </summary>
    public TTmCalendar Create(TTmCalendar ttmCalendar, int timeRecordQId, int userId)
    {
        ttmCalendar.AnCalendarQid = timeRecordQId;
        ttmCalendar.AnUserIns = userId;
        return DbEntitySet.Add(ttmCalendar).Entity;
    }

    public TTmCalendar Update(TTmCalendar ttmCalendar, EventItem item, int userId)
    {
        ttmCalendar.AcCostDrv = item.Case;
        ttmCalendar.AcLocation = item.Location;
        ttmCalendar.AcName = item.Text;
        ttmCalendar.AnUserId = item.OrganizerId;
        // The sequence is one past the value the client sent, so an item carrying sequence 4 is
        // stored as 5.
        ttmCalendar.AnSequence = item.ICalSequence + 1;

        ttmCalendar.AdTimeChg = DateTime.Now;
        ttmCalendar.AnUserChg = userId;

        // Update marks the whole entity as modified, so every column is written on save, not only
        // the fields set above.
        return DbEntitySet.Update(ttmCalendar).Entity;
    }

    public void DeleteByCalendarQId(int calendarQId)
    {
        // Matching rows are loaded first because RemoveRange needs the entity instances; when none
        // match, nothing is marked for deletion.
        var timeRecords = DbEntitySet
            .Where(x => x.AnCalendarQid == calendarQId)
            .ToList();

        if (timeRecords.Any())
        {
            DbEntitySet.RemoveRange(timeRecords);
        }
    }

    /// <summary>
    /// Inserts a case event through the embedded insert script with a fixed calendar and template
    /// code and the creating user from AnUserIns; only the dates, note, title and AnQId come from
    /// the model.
    /// </summary>
    public int AddCaseEventRecord(TPACalendar model)
    {
        var sql = SqlResourceHelper.GetResourceContent("CaseEvents.CalendarInsert");
        var result = SpCall
            .WithContext(Context)
            .WithSql(sql)
            .WithParameter("cCalendarId", "T01")
            .WithParameter("cTaskTemplateId", "020")
            .WithParameter("nUserId", model.AnUserIns)
            .WithParameter("cType2New", string.Empty)
            .WithParameter("cCostDrv", string.Empty)
            .WithParameter("dDateStart", TruncateMilliseconds(model.AdDateStart))
            .WithParameter("dDateEnd", TruncateMilliseconds(model.AdDateEnd))
            .WithParameter("cDept", string.Empty)
            .WithParameter("cFinished", "F")
            .WithParameter("cHolidays", "F")
            .WithParameter("cEbolID", null)
            .WithParameter("nYearFromUpdate", null)
            .WithParameter("cNote", model.AcNote)
            .WithParameter("cStatus", "L")
            .WithParameter("nStatus", 0)
            .WithParameter("nEventType", 0)
            .WithParameter("cTitle", model.AcTitle)
            .WithParameter("cWorkHourCode", string.Empty)
            .WithParameter("nAccessEventId", null)
            .WithParameter("nAccessEventId1", null)
            .WithParameter("nDayGroup", 0)
            .WithParameter("cWorkShift", string.Empty)
            .WithParameter("nQId", model.AnQId)
            .ExecuteScript<SpExecCalendarResult>().AsEnumerable().FirstOrDefault();

        // The script is expected to return a row; with none, result is null and reading AnQId
        // throws.
        return result.AnQId;
    }

    /// <summary>
    /// Mirrors the basic insert but runs the update script, takes the user from AnUserChg and sends
    /// no access event id parameters.
    /// </summary>
    public int UpdateCaseEventRecord(TPACalendar model)
    {
        var sql = SqlResourceHelper.GetResourceContent("CaseEvents.CalendarUpdate");
        var result = SpCall
            .WithContext(Context)
            .WithSql(sql)
            .WithParameter("cCalendarId", "T01")
            .WithParameter("cTaskTemplateId", "020")
            .WithParameter("nUserId", model.AnUserChg)
            .WithParameter("cType2New", string.Empty)
            .WithParameter("cCostDrv", string.Empty)
            .WithParameter("dDateStart", TruncateMilliseconds(model.AdDateStart))
            .WithParameter("dDateEnd", TruncateMilliseconds(model.AdDateEnd))
            .WithParameter("cDept", string.Empty)
            .WithParameter("cFinished", "F")
            .WithParameter("cHolidays", "F")
            .WithParameter("cEbolID", null)
            .WithParameter("nYearFromUpdate", null)
            .WithParameter("cNote", model.AcNote)
            .WithParameter("cStatus", "L")
            .WithParameter("nStatus", 0)
            .WithParameter("nEventType", 0)
            .WithParameter("cTitle", model.AcTitle)
            .WithParameter("cWorkHourCode", string.Empty)
            .WithParameter("nDayGroup", 0)
            .WithParameter("cWorkShift", string.Empty)
            .WithParameter("nQId", model.AnQId)
            .ExecuteScript<SpExecCalendarResult>().AsEnumerable().FirstOrDefault();

        return result.AnQId;
    }

    /// <summary>
    /// Insert variant that lets the caller choose the task template and sets the warning fields
    /// once the script has created the row.
    /// </summary>
    public int AddCaseEventRecord(TPACalendar model, string taskTemplateCode, bool warning, int warningBefore)
    {
        var sql = SqlResourceHelper.GetResourceContent("CaseEvents.CalendarInsert");
        // A null or empty code falls back to "020", the code the basic overload always sends; any
        // other code is passed through unchanged.
        var templateCode = !string.IsNullOrEmpty(taskTemplateCode) ? taskTemplateCode : "020";
        var result = SpCall
            .WithContext(Context)
            .WithSql(sql)
            .WithParameter("cCalendarId", "T01")
            .WithParameter("cTaskTemplateId", templateCode)
            .WithParameter("nUserId", model.AnUserIns)
            .WithParameter("cType2New", string.Empty)
            .WithParameter("cCostDrv", string.Empty)
            .WithParameter("dDateStart", TruncateMilliseconds(model.AdDateStart))
            .WithParameter("dDateEnd", TruncateMilliseconds(model.AdDateEnd))
            .WithParameter("cDept", string.Empty)
            .WithParameter("cFinished", "F")
            .WithParameter("cHolidays", "F")
            .WithParameter("cEbolID", null)
            .WithParameter("nYearFromUpdate", null)
            .WithParameter("cNote", model.AcNote)
            .WithParameter("cStatus", "L")
            .WithParameter("nStatus", 0)
            .WithParameter("nEventType", 0)
            .WithParameter("cTitle", model.AcTitle)
            .WithParameter("cWorkHourCode", string.Empty)
            .WithParameter("nAccessEventId", null)
            .WithParameter("nAccessEventId1", null)
            .WithParameter("nDayGroup", 0)
            .WithParameter("cWorkShift", string.Empty)
            .WithParameter("nQId", model.AnQId)
            .ExecuteScript<SpExecCalendarResult>().AsEnumerable().FirstOrDefault();
        
        // Update bWarning and nWarningBefore after creation
        var calendarQId = result?.AnQId ?? 0;
        // A missing result or an id of 0 skips the warning update, and 0 is returned to the
        // caller.
        if (calendarQId > 0)
        {
            // This query brings the new row into the context's tracking, so the warning values
            // below are stored only when the context is saved.
            var calendar = Context.Set<TPACalendar>().FirstOrDefault(c => c.AnQId == calendarQId);
            if (calendar != null)
            {
                calendar.AbWarning = warning;
                // With warning set and warningBefore 3, the row gets true, 3 and "D"; with warning
                // cleared, warningBefore is ignored and both extra fields become null.
                calendar.AnWarningBefore = warning ? warningBefore : null;
                calendar.AcWarningUM = warning ? "D" : null;
            }
        }

        return calendarQId;
    }

    public int UpdateCaseEventRecord(TPACalendar model, string taskTemplateCode, bool warning, int warningBefore)
    {
        // Delegates with status 0 and finished "F", the same values the basic update overload
        // sends.
        return UpdateCaseEventRecord(model, taskTemplateCode, warning, warningBefore, 0, "F");
    }

    /// <summary>
    /// Update variant that also takes the status and finished values; a null finished falls back to
    /// "F".
    /// </summary>
    public int UpdateCaseEventRecord(TPACalendar model, string taskTemplateCode, bool warning, int warningBefore, int status, string finished)
    {
        var sql = SqlResourceHelper.GetResourceContent("CaseEvents.CalendarUpdate");
        var templateCode = !string.IsNullOrEmpty(taskTemplateCode) ? taskTemplateCode : "020";
        var result = SpCall
            .WithContext(Context)
            .WithSql(sql)
            .WithParameter("cCalendarId", "T01")
            .WithParameter("cTaskTemplateId", templateCode)
            .WithParameter("nUserId", model.AnUserChg)
            .WithParameter("cType2New", string.Empty)
            .WithParameter("cCostDrv", string.Empty)
            .WithParameter("dDateStart", TruncateMilliseconds(model.AdDateStart))
            .WithParameter("dDateEnd", TruncateMilliseconds(model.AdDateEnd))
            .WithParameter("cDept", string.Empty)
            .WithParameter("cFinished", finished ?? "F")
            .WithParameter("cHolidays", "F")
            .WithParameter("cEbolID", null)
            .WithParameter("nYearFromUpdate", null)
            .WithParameter("cNote", model.AcNote)
            .WithParameter("cStatus", "L")
            .WithParameter("nStatus", status)
            .WithParameter("nEventType", 0)
            .WithParameter("cTitle", model.AcTitle)
            .WithParameter("cWorkHourCode", string.Empty)
            .WithParameter("nDayGroup", 0)
            .WithParameter("cWorkShift", string.Empty)
            .WithParameter("nQId", model.AnQId)
            .ExecuteScript<SpExecCalendarResult>().AsEnumerable().FirstOrDefault();
        
        // Update bWarning and nWarningBefore after modification
        if (model.AnQId > 0)
        {
            // The row is found by the model's AnQId rather than by the id the script returned, and
            // the warning values follow the same rule as in the insert variant.
            var calendar = Context.Set<TPACalendar>().FirstOrDefault(c => c.AnQId == model.AnQId);
            if (calendar != null)
            {
                calendar.AbWarning = warning;
                calendar.AnWarningBefore = warning ? warningBefore : null;
                calendar.AcWarningUM = warning ? "D" : null;
            }
        }

        // Unlike the basic update, a missing result row yields 0 instead of throwing.
        return result?.AnQId ?? 0;
    }

    /// <summary>
    /// Builds an EventItem from the current reader row by column name, so each named column must be
    /// in the result set or GetOrdinal throws; Start and End are read as non-nullable dates.
    /// </summary>
    private static EventItem MapDataReaderToEventItem(IDataReader reader)
    {
        var eventItem = new EventItem
        {
            Id = reader.GetNullableInt32(reader.GetOrdinal("Id")),
            Text = reader.GetNullableString(reader.GetOrdinal("Name")),
            Location = reader.GetNullableString(reader.GetOrdinal("Location")),
            Description = reader.GetNullableString(reader.GetOrdinal("Description")),
            Case = reader.GetNullableString(reader.GetOrdinal("Case")),
            CaseView = reader.GetNullableString(reader.GetOrdinal("CaseView")),
            CaseId = reader.GetNullableInt32(reader.GetOrdinal("CaseId")),
            Organizer = reader.GetNullableString(reader.GetOrdinal("Organizer")),
            OrganizerId = reader.GetNullableInt32(reader.GetOrdinal("OrganizerId")),
            Start = reader.GetDateTime(reader.GetOrdinal("Start")),
            End = reader.GetDateTime(reader.GetOrdinal("End")),
            ICalSequence = reader.GetNullableInt32(reader.GetOrdinal("ICalSequence")),
            CalendarCode = reader.GetNullableString(reader.GetOrdinal("CalendarCode")),
            CalendarTaskCode = reader.GetNullableString(reader.GetOrdinal("CalendarTaskCode"))
        };
        
        // Add CalendarEntryTypeName, defaulting to empty if null
        eventItem.CalendarEntryTypeName = reader.GetNullableString(reader.GetOrdinal("CalendarEntryTypeName"))
                                          ?? string.Empty;
        
        // Calculate Color based on CalendarCode and CalendarTaskCode
        eventItem.Color = GetRecordColor(
            reader.GetNullableString(reader.GetOrdinal("CalendarCode")),
            reader.GetNullableString(reader.GetOrdinal("CalendarTaskCode")));
        
        // Add CalendarQId
        eventItem.CalendarQId = reader.GetNullableInt32(reader.GetOrdinal("CalendarQId"));
        
        // Parse semicolon-separated ParticipantIds and map to List<int> (can be null)
        var participantIdsStr = reader.GetNullableString(reader.GetOrdinal("ParticipantIds"));
        // Empty pieces are dropped, so "3;;7;" gives [3, 7] and a null column gives an empty list;
        // a piece that is not a number makes int.Parse throw.
        eventItem.ParticipantIds = participantIdsStr?
                                       .Split(";", StringSplitOptions.RemoveEmptyEntries)
                                       .Select(int.Parse)
                                       .ToList()
                                   ?? [];
        
        // Parse semicolon-separated Participants and map to List<string> (can be null)
        var participantsStr = reader.GetNullableString(reader.GetOrdinal("Participants"));
        eventItem.Participants = participantsStr?
            .Split(";", StringSplitOptions.RemoveEmptyEntries)
            .ToList()
            ?? [];

        return eventItem;
    }
    
    /// <summary>
    /// Maps a document calendar row, which carries no location, sequence, participant or entry type
    /// columns.
    /// </summary>
    private static EventItem MapDataReaderToDocumentEventItem(IDataReader reader)
    {
        return new EventItem
        {
            Id = reader.GetNullableInt32(reader.GetOrdinal("Id")),
            Text = reader.GetNullableString(reader.GetOrdinal("Name")),
            Description = reader.GetNullableString(reader.GetOrdinal("Description")),
            Case = reader.GetNullableString(reader.GetOrdinal("Case")),
            CaseView = reader.GetNullableString(reader.GetOrdinal("CaseView")),
            CaseId = reader.GetNullableInt32(reader.GetOrdinal("CaseId")),
            Organizer = reader.GetNullableString(reader.GetOrdinal("Organizer")),
            OrganizerId = reader.GetNullableInt32(reader.GetOrdinal("OrganizerId")),
            Start = reader.GetDateTime(reader.GetOrdinal("Start")),
            End = reader.GetDateTime(reader.GetOrdinal("End")),
            CalendarCode = reader.GetNullableString(reader.GetOrdinal("CalendarCode")),
            CalendarTaskCode = reader.GetNullableString(reader.GetOrdinal("CalendarTaskCode")),
            Color = GetRecordColor(
                reader.GetNullableString(reader.GetOrdinal("CalendarCode")),
                reader.GetNullableString(reader.GetOrdinal("CalendarTaskCode")))
        };
    }

    /// <summary>
    /// The first matching arm wins: "201" and "400" map by calendar code alone, "T01" gets its own
    /// colour only with task code "019", and every other pair, nulls included, takes the default.
    /// </summary>
    private static string GetRecordColor(string? calendarCode, string? calendarTaskCode)
    {
        return calendarCode switch
        {
            "201" => "#F0E1E8",
            "400" => "#E3E8EE",
            "T01" when calendarTaskCode == "019" => "#FEF3C7",
            _ => "#DEEFDD"
        };
    }

    /// <summary>
    /// AsNoTracking means changes made to the returned entity are not picked up when the context is
    /// saved.
    /// </summary>
    public async Task<TPACalendar?> GetCalendarByQIdAsync(int qId)
    {
        return await Context.Set<TPACalendar>()
            .AsNoTracking()
            .FirstOrDefaultAsync(x => x.AnQId == qId);
    }

    public async Task<bool> UpdateCalendarStatusToFinishedAsync(int calendarQId)
    {
        // Loaded with tracking, unlike GetCalendarByQIdAsync, so the status change below is part
        // of the next save.
        var entity = await Context.Set<TPACalendar>()
            .FirstOrDefaultAsync(x => x.AnQId == calendarQId);
        
        if (entity == null)
        {
            return false;
        }
        
        entity.AnStatus = 2; // Finished
        entity.AcStatus = "F"; // Finished
        
        // Update marks every property as modified, not only the two status fields; the change is
        // stored only when the context is saved.
        Context.Set<TPACalendar>().Update(entity);
        return true;
    }
}
