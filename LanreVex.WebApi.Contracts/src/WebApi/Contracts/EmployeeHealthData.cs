/*
 * Groups EmployeeHealth and EmployeeDisability lists. Both start null, not empty.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeeHealthData
    {
        public List<EmployeeHealth> EmployeeHealth { get; set; }
        public List<EmployeeDisability> EmployeeDisability { get; set; }
    }
}
