/*
 * Declares the operations on TPaSetDocTypeHe records. It offers a lookup by string id, an Update
 * that takes the acting user id, and three UpdateInsert calls. Each UpdateInsert call is keyed by
 * a document type string plus a user id and differs only in the extra settings it carries.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSetDocTypeHeManager
    {
        TPaSetDocTypeHe GetById(string id);

        void Update(TPaSetDocTypeHe model, int userId);
        /// <summary>
        /// All ten parameters are required and none has a default, so a caller must supply every
        /// setting even when changing one. maxCashAmount is a decimal, which avoids binary
        /// floating-point rounding on amounts.
        /// </summary>
        void UpdateInsertSetDocTypeHE(
            string docType,
            int userId,
            string invoiceExportType,
            string invoiceExportType2,
            string docTypeCashReceiptTip,
            string docTypeForPOS,
            bool orderCalendar,
            bool useFiscalRounding,
            decimal maxCashAmount,
            bool newDocForEachPackage);

        void UpdateInsertSetDocTypeDE(string docType, int userId, int manipulationCosts);
        void UpdateInsertSetDocTypeVet(string docType, int userId);
    }
}
