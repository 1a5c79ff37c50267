/*
 * Slips filter that inherits the issued-bills defaults and adds an optional integer product id.
 */
namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedSlipsDetailedFilter : IssuedBillsFilterModel
    {
        public int? ProductId { get; set; }
    }
}
