/*
 * Request and response shapes for adding and updating links between a calendar entry type and a
 * group. Adding returns the new AnQId, which the update request then uses to pick the row.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class CalendarEntryTypeGroupAddRequest
    {
        public string AcEntryType { get; set; }
        public string AcGroup { get; set; }
    }

    public class CalendarEntryTypeGroupAddResponse
    {
        public int AnQId { get; set; }
        public string AcEntryType { get; set; }
        public string AcGroup { get; set; }
    }

    /// <summary>
    /// An update sends only the row id and the new entry type; AcGroup cannot change through this
    /// request.
    /// </summary>
    public class CalendarEntryTypeGroupUpdateRequest
    {
        public int AnQId { get; set; }
        public string NewAcEntryType { get; set; }
    }

    public class CalendarEntryTypeGroupUpdateResponse
    {
        public bool Success { get; set; }
        public int AnQId { get; set; }
        public string AcEntryType { get; set; }
        public string AcGroup { get; set; }
    }
}
