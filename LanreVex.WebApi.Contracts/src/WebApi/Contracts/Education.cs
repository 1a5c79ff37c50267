/*
 * Flat record of worker, course, schedule, rating and display fields for one education entry. It
 * holds no logic, and every member is an auto-property with a public getter and setter. Callers
 * fill and read it as a whole, and no call order applies.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class Education
    {
        public string Worker { get; set; }
        public int Id { get; set; }
        public string FuncKnow { get; set; }
        public int FuncKnowValue { get; set; }
        public string PassedTest { get; set; }
        /// <summary>
        /// The start, end and next dates are nullable, so a missing date stays null instead of
        /// turning into DateTime.MinValue.
        /// </summary>
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        /// <summary>
        /// nFee
        /// </summary>
        public double Fee { get; set; }
        public string Duration { get; set; }
        public int Periodical { get; set; }
        public DateTime? NextDate { get; set; }
        public string Performer { get; set; }
        public string Occup { get; set; }
        public string OccupName { get; set; }
        public string Unit { get; set; }
        public string Description { get; set; }
        public string Rating { get; set; }
        public string Url { get; set; }
        public string Type { get; set; }
        public string TypeValue { get; set; }
        /// <summary>
        /// QId is a separate int from Id, and both default to 0 when not supplied.
        /// </summary>
        public int QId { get; set; }
        public string PrimCurrency { get; set; }
        public int MaxNoRegistered { get; set; }
        public string WorkerFullName { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
        public string Department { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Ac key
        /// </summary>
        public string Code { get; set; }
        public string SetOf { get; set; }
    }
}
