/*
 * Work book data for an employee: two string fields and the list of work experience entries.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeeWorkBookData
    {
        public string SVDD { get; set; }
        public string ZVVP { get; set; }
        public List<EmployeeWorkExperience> EmployeeWorkExperiences { get; set; }
    }
}
