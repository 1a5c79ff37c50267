/*
 * Changes a payment method code from oldCode to newCode and reports the outcome as a bool.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IPaymentMethodV2Manager
    {
        bool ChangePaymentMethodCode(string oldCode, string newCode);
    }
}
