/*
 * Two advance payment directions: Receiving is 0 and Issued is 1.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum AdvancePaymentType
    {
        Receiving,
        Issued
    }
}
