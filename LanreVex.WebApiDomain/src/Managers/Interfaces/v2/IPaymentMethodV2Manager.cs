/*
 * Renames a payment-method code, taking the old and new code strings and returning a bool.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IPaymentMethodV2Manager
    {
        bool ChangePaymentMethodCode(string oldCode, string newCode);
    }
}
