/*
 * Looks up one VMnLinkMnemoOrder record by a string key that is passed as acKey.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVMnLinkMnemoOrderManager
{
    VMnLinkMnemoOrder GetByAcLnkKey(string acKey);
}
