/*
 * Per-worker record with a Type code and TypeName, issue details, two nullable dates and an Active
 * flag, with no logic.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeeVariousBookletData
    {
        public string Worker { get; set; }
        public int Id { get; set; }
        public string Type { get; set; }
        public bool Active { get; set; }
        public string Number { get; set; }
        public string SerialNo { get; set; }
        public string Issuer { get; set; }
        public string CityIssue { get; set; }
        /// <summary>
        /// DateIssue and DateValid are nullable and stay null when unknown.
        /// </summary>
        public DateTime? DateIssue { get; set; }
        public DateTime? DateValid { get; set; }
        public string Category { get; set; }
        public string Note { get; set; }
        public string InsuredNo { get; set; }
        public int Qid { get; set; }
        public string TypeName { get; set; }
    }
}
