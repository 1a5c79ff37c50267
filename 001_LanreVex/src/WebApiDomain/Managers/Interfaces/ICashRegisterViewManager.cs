/*
 * Declares one lookup that turns an acKey into another string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICashRegisterViewManager
    {
        string GetAcKeyView(string acKey);
    }
}
