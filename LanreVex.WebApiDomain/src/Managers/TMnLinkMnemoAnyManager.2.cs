/*
 * Finds a TMnLinkMnemoAny row by document id through the context's own set, returning the first
 * match or null when the document has none.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class TMnLinkMnemoAnyManager(PantheonDbContext context) : BaseManager<TMnLinkMnemoAny>(context), ITMnLinkMnemoAnyManager
{
    public TMnLinkMnemoAny GetByDocumentId(int documentId) =>
        Context.TMnLinkMnemoAny.Where(x => x.AnDocumentQid == documentId).FirstOrDefault();
}
