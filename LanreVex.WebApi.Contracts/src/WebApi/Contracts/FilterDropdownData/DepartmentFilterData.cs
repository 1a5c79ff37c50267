/*
 * Name-only entry for a department filter list.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class DepartmentFilterData
    {
        public string Name { get; set; }
    }
}
