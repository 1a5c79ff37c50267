/*
 * Holds the expense type names offered when printing travel orders, as bare strings.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class TravelOrdersPrintFilterData
    {
        public List<string> ExpenseTypes { get; set; }
    }
}
