/*
 * Issued-bills filter that adds a category id, held as a string.
 */
namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedBillsByCategoriesFilterModel : IssuedBillsFilterModel
    {
        public string CategoryId { get; set; }
    }
}
