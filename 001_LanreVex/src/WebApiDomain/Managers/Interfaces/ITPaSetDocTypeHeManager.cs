/*
 * TPaSetDocTypeHe contract: fetch by id, update with a user id, or update-insert one document type
 * from scalar values.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSetDocTypeHeManager
    {
        TPaSetDocTypeHe GetById(string id);
        void Update(TPaSetDocTypeHe model, int userId);
        void UpdateInsertSetDocTypeHE(string docType, int userId, string invoiceExportType, string invoiceExportType2, string docTypeCashReceiptTip);
    }
}
