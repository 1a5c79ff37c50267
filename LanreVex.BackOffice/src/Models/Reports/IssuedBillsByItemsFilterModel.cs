/*
 * Issued-bills filter that adds a product id, held as a string.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedBillsByItemsFilterModel : IssuedBillsFilterModel
    {
        public string ProductId { get; set; }
    }
}
