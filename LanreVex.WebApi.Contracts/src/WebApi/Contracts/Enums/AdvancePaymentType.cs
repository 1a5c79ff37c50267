/*
 * Direction of an advance payment, fixed at 0 for receiving and 1 for issued.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum AdvancePaymentType
    {
        Receiving = 0,
        Issued = 1,
    }
}
