/*
 * Declares VPaSetDocTypeMove lookups by document type, with further keys added: type, then
 * set-of-item or ident.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDocumentTypeMoveManager
    {
        IEnumerable<VPaSetDocTypeMove> GetAll();
        IEnumerable<VPaSetDocTypeMove> GetByAcDocType(string AcDocType);
        IEnumerable<VPaSetDocTypeMove> GetByAcDocTypeAcType(string AcDocType, string AcType);
        /// <summary>
        /// The three-key lookups return a nullable single row, while the shorter ones return
        /// sequences.
        /// </summary>
        VPaSetDocTypeMove? GetByAcDocTypeAcTypeAcSetOfItem(string AcDocType, string AcType, string AcSetOfItem);
        VPaSetDocTypeMove? GetByAcDocTypeAcTypeAcIdent(string AcDocType, string AcType, string AcIdent);
    }
}
