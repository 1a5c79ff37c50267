/*
 * Record of one entry for a Worker: FuncKnow with its int FuncKnowId, PassedTest and CarriedOut
 * flags, nullable Date and NextIDate, a double Fee and descriptive strings.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
    public class FunctionalKnowledge
    {
        public string Worker { get; set; }
        public int Id { get; set; }
        public string FuncKnow { get; set; }
        public int FuncKnowId { get; set; }
        /// <summary>
        /// PassedTest is a bool here, while EducationDto keeps a PassedTest of type string.
        /// </summary>
        public bool PassedTest { get; set; }
        public DateTime? Date { get; set; }
        public double Fee { get; set; }
        public string Duration { get; set; }
        public int Periodical { get; set; }
        public DateTime? NextIDate { get; set; }
        public string Performer { get; set; }
        public string PerformerName { get; set; }
        public string Occup { get; set; }
        public string Unit { get; set; }
        public string Descr { get; set; }
        public string Rating { get; set; }
        public string DocumentUrl { get; set; }
        public string Type { get; set; }
        public int QId { get; set; }
        public bool CarriedOut { get; set; }
        public string Education { get; set; }
    }
}
