/*
 * Describes one calendar event tied to a case, with its organizer and calendar codes.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SpDocumentEventItem
    {
        public int? Id { get; set; }
        public string? Name { get; set; }
        public int? CaseId { get; set; }
        /// <summary>
        /// Start and End are plain DateTime, unlike the nullable ids, so they read as
        /// DateTime.MinValue if never set.
        /// </summary>
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string? Description { get; set; }
        public string? Case { get; set; }
        public string? CaseView { get; set; }
        public string? Organizer { get; set; }
        public int? OrganizerId { get; set; }
        public string? CalendarCode { get; set; }
        public string? CalendarTaskCode { get; set; }
    }
}
