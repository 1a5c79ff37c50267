/*
 * Issued-bills filter with an optional payment-method id that stays null when unset.
 */
namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedBillsByPaymentMethodFilterModel : IssuedBillsFilterModel
    {
        public int? PaymentMethodId { get; set; }
    }
}
