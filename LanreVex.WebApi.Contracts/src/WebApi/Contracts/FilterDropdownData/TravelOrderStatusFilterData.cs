/*
 * Single status name entry for the travel order status filter.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class TravelOrderStatusFilterData
    {
        public string VerifyStatusName { get; set; }
    }
}
