/*
 * Groups two separately filled sequences of EventItem, one for calendar events and one for
 * document events, under one response object.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Cases
{
    public class LegalEvents
    {
        public IEnumerable<EventItem> CalendarEvents { get; set; }

        public IEnumerable<EventItem> DocumentEvents { get; set; }
    }
}
