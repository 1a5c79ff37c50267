/*
 * Maps one string AcKey to another string through GetAcKeyView.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICashRegisterViewManager
    {
        string GetAcKeyView(string acKey);
    }
}
