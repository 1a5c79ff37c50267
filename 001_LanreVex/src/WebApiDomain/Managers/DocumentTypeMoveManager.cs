namespace LanreVex.WebApiDomain.Managers
{
    using System.Collections.Generic;
    using System.Linq;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    /// <summary>
    /// Represents contract for working with Document type moves from P.A. Set setup.
    /// </summary>
    public class DocumentTypeMoveManager : BaseManager<VPaSetDocTypeMove>, IDocumentTypeMoveManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentTypeMoveManager"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public DocumentTypeMoveManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <inheritdoc/>
        IEnumerable<VPaSetDocTypeMove> IDocumentTypeMoveManager.GetAll()
        {
            // Returned unmaterialized, so the query runs against the database each time the caller
            // enumerates it.
            return DbEntitySet.OrderBy(o => o.AcDocTypeMovement);
        }

        /// <inheritdoc/>
        IEnumerable<VPaSetDocTypeMove> IDocumentTypeMoveManager.GetByAcDocType(string AcDocType)
        {
            // Exact match on the document type; a null argument matches no row under SQL
            // comparison rules.
            return DbEntitySet.Where(x => x.AcDocType == AcDocType).OrderBy(o => o.AcDocTypeMovement);
        }

        /// <inheritdoc/>
        IEnumerable<VPaSetDocTypeMove> IDocumentTypeMoveManager.GetByAcDocTypeAcType(string AcDocType, string AcType)
        {
            return DbEntitySet.Where(x => x.AcDocType == AcDocType)
                .Where(x => x.AcType == AcType)
                .OrderBy(o => o.AcDocTypeMovement);
        }

        /// <inheritdoc/>
        VPaSetDocTypeMove IDocumentTypeMoveManager.GetByAcDocTypeAcTypeAcSetOfItem(string AcDocType, string AcType, string AcSetOfItem)
        {
            // Returns the first matching row or null; no ordering is applied, so with duplicate
            // keys the row chosen is not defined.
            return DbEntitySet.FirstOrDefault(x => x.AcDocType == AcDocType &&
                x.AcType == AcType &&
                x.AcSetOfItem == AcSetOfItem);
        }

        /// <inheritdoc/>
        VPaSetDocTypeMove IDocumentTypeMoveManager.GetByAcDocTypeAcTypeAcIdent(string AcDocType, string AcType, string AcIdent)
        {
            // Resolves the set of items from the identifier first; if no set item has that
            // identifier, no match is returned.
            var _setItem = Context.THeSetItem.FirstOrDefault(x => x.AcIdent == AcIdent);
            if (_setItem == null)
            {
                return null;
            }

            string _setOfItem = _setItem.AcSetOfItem;
            return DbEntitySet.FirstOrDefault(x => x.AcDocType == AcDocType &&
                x.AcType == AcType &&
                x.AcSetOfItem == _setOfItem);
        }
    }
}
