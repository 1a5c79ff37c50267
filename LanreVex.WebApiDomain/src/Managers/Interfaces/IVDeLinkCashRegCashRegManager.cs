/*
 * Exposes one lookup that returns a composable query of VDeLinkCashRegCashReg rows for an acKey
 * string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVDeLinkCashRegCashRegManager
    {
        IQueryable<VDeLinkCashRegCashReg> GetByAcKey(string acKey);
    }
}
