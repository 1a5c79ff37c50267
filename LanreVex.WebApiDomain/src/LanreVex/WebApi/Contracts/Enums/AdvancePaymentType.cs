/*
 * Distinguishes received advance payments from issued ones.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum AdvancePaymentType
    {
        Receiving,
        Issued
    }
}
