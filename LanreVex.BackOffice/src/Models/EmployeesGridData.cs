/*
 * One employee row in a grid: identity, address, employment and status fields, with Birth, Enter
 * and Exit held as strings rather than dates, plus photo, avatar, leaders and a grade.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class EmployeesGridData
    {
        public string Worker { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Post { get; set; }
        public string Town { get; set; }
        public string Address { get; set; }
        public string Country { get; set; }
        public string RegNo { get; set; }
        public string TaxId { get; set; }
        public string IdentificationNumber { get; set; }
        public string EmploymentType { get; set; }
        public string Department { get; set; }
        public string Job { get; set; }
        public string Birth { get; set; }
        public string Enter { get; set; }
        public string Exit { get; set; }
        public string Status { get; set; }
        public bool Active { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// A sequence, so one row can list several leaders.
        /// </summary>
        public IEnumerable<string> Leaders { get; set; }
        public string GradeStatus { get; set; }
        /// <summary>
        /// A decimal number held beside the textual GradeStatus.
        /// </summary>
        public decimal Grade { get; set; }
    }
}
