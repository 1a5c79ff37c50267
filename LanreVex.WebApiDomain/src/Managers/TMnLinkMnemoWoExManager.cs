/*
 * Adds and removes mnemonic work-order link rows in the entity set without saving. The caller must
 * save the shared context to persist them.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TMnLinkMnemoWoExManager : BaseManager<TMnLinkMnemoWoEx>, ITMnLinkMnemoWoExManager
    {
        public TMnLinkMnemoWoExManager(PantheonDbContext context) : base(context) { }

        public TMnLinkMnemoWoEx Add(TMnLinkMnemoWoEx model)
        {
            // The tracked entity is returned, so values generated on save appear on it.
            return DbEntitySet.Add(model).Entity;
        }

        public bool Remove(int documentQId)
        {
            // Only the first row with this document id is removed, and any others stay.
            TMnLinkMnemoWoEx model = DbEntitySet.FirstOrDefault(x => x.AnDocumentQid == documentQId);
            if (model != null)
            {
                DbEntitySet.Remove(model);
                return true;
            }
            return false;
        }
    }
}
