/*
 * Describes one calendar event with its location, case, organizer, participants and calendar
 * links. It carries the same core members as SpDocumentEventItem plus several more.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SpEventItem
    {
        public int? Id { get; set; }
        public string? Name { get; set; }
        public int? CaseId { get; set; }
        /// <summary>
        /// Start and End are non-nullable, so an event built without them reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string? Location { get; set; }
        public string? Description { get; set; }
        public string? Case { get; set; }
        public string? CaseView { get; set; }
        public string? Organizer { get; set; }
        public int? OrganizerId { get; set; }
        public int? ICalSequence { get; set; }
        public string? CalendarCode { get; set; }
        public string? CalendarTaskCode { get; set; }
        public string? CalendarEntryTypeName { get; set; }
        public int? CalendarQId { get; set; }
        /// <summary>
        /// ParticipantIds and Participants are single strings, so several participants have to be
        /// packed into one value by whatever fills them.
        /// </summary>
        public string? ParticipantIds { get; set; }
        public string? Participants { get; set; }
    }
}
