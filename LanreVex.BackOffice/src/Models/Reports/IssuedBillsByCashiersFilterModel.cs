/*
 * Issued-bills filter with an optional clerk id that stays null when unset.
 */
namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedBillsByCashiersFilterModel : IssuedBillsFilterModel
    {
        public int? ClerkId { get; set; }
    }
}
