/*
 * Groups two lists of TimeRecordQuery, actual and planned; both start null.
 */
using System.Text.Json.Serialization;

namespace LanreVex.WebApiDomain.Models;

public class TimeRecordsModel
{
    public List<TimeRecordQuery> TimeRecords { get; set; }
    public List<TimeRecordQuery> PlannedTimeRecords { get; set; }


}
