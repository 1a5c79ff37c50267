/*
 * Adds and removes mnemonic-resource link rows in the entity set without saving. The caller must
 * save the shared context for these changes to reach the database.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TMnLinkMnemoResourceManager : BaseManager<TMnLinkMnemoResource>, ITMnLinkMnemoResourceManager
    {
        public TMnLinkMnemoResourceManager(PantheonDbContext context) : base(context) { }

        public TMnLinkMnemoResource Add(TMnLinkMnemoResource model)
        {
            // The tracked entity is returned, so values generated on save appear on it.
            return DbEntitySet.Add(model).Entity;
        }

        public bool Remove(int documentQId)
        {
            // Only the first row with this document id is removed, and any others stay.
            TMnLinkMnemoResource model = DbEntitySet.FirstOrDefault(x => x.AnDocumentQid == documentQId);
            if (model != null)
            {
                DbEntitySet.Remove(model);
                return true;
            }
            return false;
        }
    }
}
