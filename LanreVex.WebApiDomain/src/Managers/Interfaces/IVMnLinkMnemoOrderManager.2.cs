/*
 * Resolves a single VMnLinkMnemoOrder record by a link key string passed as acKey.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVMnLinkMnemoOrderManager
    {
        VMnLinkMnemoOrder GetByAcLnkKey(string acKey);
    }
}
