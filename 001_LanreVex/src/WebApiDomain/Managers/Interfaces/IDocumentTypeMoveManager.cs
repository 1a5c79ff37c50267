/*
 * Declares reads of VPaSetDocTypeMove that narrow step by step: by AcDocType, then AcType, then
 * AcSetOfItem or AcIdent.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDocumentTypeMoveManager
    {
        IEnumerable<VPaSetDocTypeMove> GetAll();
        IEnumerable<VPaSetDocTypeMove> GetByAcDocType(string AcDocType);
        IEnumerable<VPaSetDocTypeMove> GetByAcDocTypeAcType(string AcDocType, string AcType);
        /// <summary>
        /// The two most specific lookups return one row instead of a sequence.
        /// </summary>
        VPaSetDocTypeMove GetByAcDocTypeAcTypeAcSetOfItem(string AcDocType, string AcType, string AcSetOfItem);
        VPaSetDocTypeMove GetByAcDocTypeAcTypeAcIdent(string AcDocType, string AcType, string AcIdent);
    }
}
