/*
 * Adds TMnLinkMnemoWoEx links and removes them by document id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITMnLinkMnemoWoExManager
{
    TMnLinkMnemoWoEx Add(TMnLinkMnemoWoEx model);
    bool Remove(int documentQId);
}
