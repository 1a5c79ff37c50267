/*
 * Declares read-only lookups of DocumentTypeMove records, each taking a token. Queries narrow step
 * by step: all records, then by document type, then by type, and finally by setOfItem or ident.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDocumentTypeMoveClient
    {
        Task<List<DocumentTypeMove>> GetAll(string token);
        Task<List<DocumentTypeMove>> GetByAcDocType(string token, string docType);
        Task<List<DocumentTypeMove>> GetByAcDocTypeAcType(string token, string docType, string type);
        /// <summary>
        /// The two narrowest lookups return one record instead of a list.
        /// </summary>
        Task<DocumentTypeMove> GetByAcDocTypeAcTypeAcSetOfItem(string token, string docType, string type, string setOfItem);
        Task<DocumentTypeMove> GetByAcDocTypeAcTypeAcIdent(string token, string docType, string type, string ident);
    }
}
