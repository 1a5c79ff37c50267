/*
 * Lookup record carrying an int Id and Periodical with descriptive strings. Duration is kept as
 * text, not as a TimeSpan.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
    public class EducationLookupItem
    {
        public int Id { get; set; }
        public string FuncKnow { get; set; }
        public string Duration { get; set; }
        public int Periodical { get; set; }
        public string Performer { get; set; }
        public string PerformerName { get; set; }
        public string Occup { get; set; }
        public string Type { get; set; }
        public string Code { get; set; }
    }
}
