/*
 * Fetches the TMnLinkMnemoAny link for one document id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITMnLinkMnemoAnyManager
{
    TMnLinkMnemoAny GetByDocumentId(int documentId);
}
