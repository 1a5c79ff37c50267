/*
 * Looks up the link row that ties a document to its related record, reading the context's
 * TMnLinkMnemoAny set directly and returning the first match, or null when the document has none.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Managers
{
    public class TMnLinkMnemoAnyManager : BaseManager<TMnLinkMnemoAny>, ITMnLinkMnemoAnyManager
    {
        public TMnLinkMnemoAnyManager(PantheonDbContext context) : base(context)
        {
        }

        public TMnLinkMnemoAny GetByDocumentId(int documentId)
        {
            return Context.TMnLinkMnemoAny.Where(x => x.AnDocumentQid == documentId)!.FirstOrDefault();
        }
    }
}
