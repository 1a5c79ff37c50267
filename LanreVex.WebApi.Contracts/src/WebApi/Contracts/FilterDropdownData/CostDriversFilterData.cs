/*
 * Name-only entry for a cost driver filter list.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class CostDriversFilterData
    {
        public string Name { get; set; }
    }
}
