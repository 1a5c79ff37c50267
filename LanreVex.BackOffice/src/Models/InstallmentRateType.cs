/*
 * Installment intervals with implicit values Daily 0, Weekly 1 and Monthly 2.
 */
namespace LanreVex.BackOffice.Models
{
    public enum InstallmentRateType
    {
        Daily,
        Weekly,
        Monthly
    }
}
