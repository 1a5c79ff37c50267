/*
 * Employee entry for filter lists; every field, even Active, is a string whose values depend on
 * the filling code.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class EmployeeFilterData
    {
        public string WorkerName { get; set; }

        public string WorkerCode { get; set; }

        public string ProfilePicture { get; set; }

        public string Avatar { get; set; }

        public string Active { get; set; }
    }
}
