/*
 * Name-only entry for an employment status filter list.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class EmploymentStatusFilterData
    {
        public string Name { get; set; }
    }
}
