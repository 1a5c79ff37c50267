/*
 * One vacation period of a worker within a year, with a read-only Period text built from its two
 * dates.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class VacationPeriod
    {
        public int QId { get; set; }
        public int Id { get; set; }
        public string Worker { get; set; }
        public int Year { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string Period
        {
            get
            {
                // Each date is formatted as dd.MM.yyyy. A null date becomes empty text, so a
                // missing DateTo leaves the text ending in " - ".
                return $"{ DateFrom?.ToString("dd.MM.yyyy") } - { DateTo?.ToString("dd.MM.yyyy") }";
            }
        }

    }
}
