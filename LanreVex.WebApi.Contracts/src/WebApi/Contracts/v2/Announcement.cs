/*
 * Holds announcements as plain records. Announcements pairs one list with a TotalCount that is set
 * separately, so TotalCount need not equal the list's Count.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{
    public class Announcement
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// DateString, Date, EndDate and StartDate are set independently, and nothing here keeps
        /// them consistent.
        /// </summary>
        public string DateString { get; set; }
        public DateTime Date { get; set; }
        public string EndDate { get; set; }
        public string Severity { get; set; }
        public string Country { get; set; }
		public string Url { get; set; }
        public bool IsRead { get; set; }
        public string Type { get; set; }
        public DateTime? StartDate { get; set; }
    }

    public class Announcements
    {
        public List<Announcement> AnnouncementList { get; set; }
        public Int32 TotalCount { get; set; }
    }
}
