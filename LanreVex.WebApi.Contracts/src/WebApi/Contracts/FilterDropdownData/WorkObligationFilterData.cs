/*
 * Work obligation filter entry carrying a display name and a code.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class WorkObligationFilterData
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
