/*
 * Adds TMnLinkMnemoResource links and removes them by document id, returning a bool from removal.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITMnLinkMnemoResourceManager
    {
        TMnLinkMnemoResource Add(TMnLinkMnemoResource model);
        bool Remove(int documentQId);
    }
}
