/*
 * An announcement with type, title, text, an optional start date and a read flag.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PaAnnouncement
    {
        public string Type { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime? StartDate { get; set; }
        public bool IsRead { get; set; }
    }
}
