using System;

namespace LanreVex.BackOffice.Models
{
    /// <summary>An announcement or an open task, as the announcement list shows it.</summary>
    public class AnnouncementData
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime Date { get; set; }
        public string DateString { get; set; }
        public bool IsRead { get; set; }
        public string Url { get; set; }
    }
}
