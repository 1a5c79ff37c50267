/*
 * Reads document-type movement rows from the entity set, filtered by document type, by document
 * type and type, or by those two plus a set of items. The ident lookup first finds an item's set
 * of items in the set-item table, then reuses that three-key match. List results are sorted by
 * AcDocTypeMovement. They stay deferred queries, so they run against the database each time they
 * are enumerated.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Every member is an explicit interface implementation, so callers can reach it only through
    /// IDocumentTypeMoveManager.
    /// </summary>
    public class DocumentTypeMoveManager : BaseManager<VPaSetDocTypeMove>, IDocumentTypeMoveManager
    {
        public DocumentTypeMoveManager(PantheonDbContext context)
            : base(context)
        {
        }

        IEnumerable<VPaSetDocTypeMove> IDocumentTypeMoveManager.GetAll()
        {
            IEnumerable<VPaSetDocTypeMove> documentTypeMoves = DbEntitySet.OrderBy(o => o.AcDocTypeMovement);
            return documentTypeMoves;
        }

        IEnumerable<VPaSetDocTypeMove> IDocumentTypeMoveManager.GetByAcDocType(string AcDocType)
        {
            IEnumerable<VPaSetDocTypeMove> documentTypeMoves = DbEntitySet.Where(x => x.AcDocType == AcDocType)
                .OrderBy(o => o.AcDocTypeMovement);
            return documentTypeMoves;
        }

        IEnumerable<VPaSetDocTypeMove> IDocumentTypeMoveManager.GetByAcDocTypeAcType(string AcDocType, string AcType)
        {
            IEnumerable<VPaSetDocTypeMove> documentTypeMoves = DbEntitySet.Where(x => x.AcDocType == AcDocType).Where(x => x.AcType == AcType)
                .OrderBy(o => o.AcDocTypeMovement);
            return documentTypeMoves;
        }
        
        VPaSetDocTypeMove IDocumentTypeMoveManager.GetByAcDocTypeAcTypeAcSetOfItem(string AcDocType, string AcType, string AcSetOfItem)
        {
            // Returns null when nothing matches. If several rows match, there is no ordering, so
            // the database decides which row comes first.
            VPaSetDocTypeMove documentTypeMove = DbEntitySet.FirstOrDefault(x => x.AcDocType == AcDocType && x.AcType == AcType && x.AcSetOfItem == AcSetOfItem);
            return documentTypeMove;
        }

        VPaSetDocTypeMove IDocumentTypeMoveManager.GetByAcDocTypeAcTypeAcIdent(string AcDocType, string AcType, string AcIdent)
        {
            // The item's set of items is looked up first; an unknown ident returns no match.
            var _setItem = Context.THeSetItem.FirstOrDefault(x => x.AcIdent == AcIdent);
            if (_setItem == null)
            {
                return null;
            }

            // If several set items share the ident, the first one the database returns decides the
            // set of items.
            string _setOfItem = _setItem.AcSetOfItem;
            VPaSetDocTypeMove documentTypeMove = DbEntitySet.FirstOrDefault(x => x.AcDocType == AcDocType && x.AcType == AcType && x.AcSetOfItem == _setOfItem);
            return documentTypeMove;
        }
    }
}
