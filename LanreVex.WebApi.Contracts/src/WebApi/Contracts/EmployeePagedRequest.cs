/*
 * Adds to PagedRequest four string lists that start null, and a date range held as two strings
 * rather than DateTime, so the caller and the server must agree on the text format.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeePagedRequest :PagedRequest
    {
        public List<string> EmploymentStatuses { get; set; }
        
        public List<string> WorkingPlaces { get; set; }

        public List<string> Departments { get; set; }

        public List<string> WorkingStatuses { get; set; }

        public string FilterDateFrom { get; set; }

        public string FilterDateTo { get; set; }
    }
}
