/*
 * Name-only entry for a working place filter list.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class WorkingPlaceFilterData
    {
        public string Name { get; set; }
    }
}
