/*
 * Maintains document type settings. It reads and updates TPaSetDocTypeHe rows through the entity
 * set, and upserts related settings with SQL. UpdateInsertSetDocTypeHE first runs the
 * pHE_UpdateInsertSetDocTypeHE procedure on the context's connection, then writes more fields in a
 * second SQL batch. The DE and Vet methods each run one update-or-insert statement keyed by
 * acDocType. The SQL methods run at once, while Update only marks the entity in the context.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetDocTypeHeManager : BaseManager<TPaSetDocTypeHe>, ITPaSetDocTypeHeManager
    {
        public TPaSetDocTypeHeManager(PantheonDbContext context) : base(context)
        {
        }

        TPaSetDocTypeHe ITPaSetDocTypeHeManager.GetById(string id)
        {
            // Returns the first row for the document type, or null when there is none.
            return DbEntitySet.FirstOrDefault(x => x.AcDocType == id);
        }

        void ITPaSetDocTypeHeManager.Update(TPaSetDocTypeHe docTypeHe, int userId)
        {
            docTypeHe.AdTimeChg = DateTime.Now;
            docTypeHe.AnUserChg = userId;
            // Update marks every property as modified, and AnQid is then excluded so the UPDATE
            // never writes the key column.
            DbEntitySet.Update(docTypeHe).Property(x => x.AnQid).IsModified = false;
        }

        /// <summary>
        /// Packaging is fixed to "F" and several procedure inputs to empty strings. A null invoice
        /// export type, POS document type or cash receipt type is sent as an empty string.
        /// </summary>
        public void UpdateInsertSetDocTypeHE(string docType, int userId, string invoiceExportType, string invoiceExportType2, string docTypeCashReceiptTip, string docTypeForPOS, bool orderCalendar, bool useFiscalRounding, decimal maxCashAmount, bool newDocForEachPackage)
        {
            var connection = Context.Database.GetDbConnection();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "pHE_UpdateInsertSetDocTypeHE";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cDocType", docType));
                command.Parameters.Add(new SqlParameter("@p_cPackaging", "F"));
                command.Parameters.Add(new SqlParameter("@p_cCostDrvOut", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cDocTypeCost", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_nUserID", userId));
                command.Parameters.Add(new SqlParameter("@p_ceInvoiceExportType", !string.IsNullOrEmpty(invoiceExportType) ? invoiceExportType : string.Empty));
                command.Parameters.Add(new SqlParameter("@p_ceInvoiceExportType2", !string.IsNullOrEmpty(invoiceExportType2) ? invoiceExportType2 : string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cDocTypeForPOS", docTypeForPOS ?? string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cDocTypePackaging", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cMoveTranType", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cCRDTTip", docTypeCashReceiptTip ?? string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cDocTypeOrder", string.Empty));

                // The connection is opened only if the context has not already opened it.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
            }

            // The connection is closed after the procedure, and ExecuteSql opens it again on its
            // own. ExecuteSql sends each interpolated value as a parameter, and the booleans
            // become "T" or "F".
            connection.Close();

            // The procedure takes no parameter for these settings, so they are written after it.
            Context.Database.ExecuteSql($"UPDATE tPA_SetDocTypeHE SET acOrderCalendar = {(orderCalendar ? "T" : "F")}, acUseFiscalRounding = {(useFiscalRounding ? "T" : "F")}, anMaximumCashAmount = {maxCashAmount} WHERE acDocType = {docType}; UPDATE tPA_SetDocType SET acNewDocForEachPackage = {(newDocForEachPackage ? "T" : "F")} WHERE acDocType = {docType}");
        }

        /// <summary>
        /// Updates manipulation costs and the change stamp when a row exists for docType, otherwise
        /// inserts one with the insert stamp. GETDATE uses the database server's clock.
        /// </summary>
        public void UpdateInsertSetDocTypeDE(string docType, int userId, int manipulationCosts)
        {
            Context.Database.ExecuteSql($"IF EXISTS (SELECT 1 FROM tPA_SetDocTypeDE WHERE acDocType = {docType}) UPDATE tPA_SetDocTypeDE SET anManipulationCosts = {manipulationCosts}, adTimeChg = GETDATE(), anUserChg = {userId} WHERE acDocType = {docType} ELSE INSERT INTO tPA_SetDocTypeDE (acDocType, anManipulationCosts, adTimeIns, anUserIns) VALUES ({docType}, {manipulationCosts}, GETDATE(), {userId})");
        }

        /// <summary>
        /// Uses the same upsert as the DE method but writes only the time and user stamps.
        /// </summary>
        public void UpdateInsertSetDocTypeVet(string docType, int userId)
        {
            Context.Database.ExecuteSql($"IF EXISTS (SELECT 1 FROM tPA_SetDocTypeVet WHERE acDocType = {docType}) UPDATE tPA_SetDocTypeVet SET adTimeChg = GETDATE(), anUserChg = {userId} WHERE acDocType = {docType} ELSE INSERT INTO tPA_SetDocTypeVet (acDocType, adTimeIns, anUserIns) VALUES ({docType}, GETDATE(), {userId})");
        }
    }
}
