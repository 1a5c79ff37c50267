/*
 * Manages THeMoveItemSerialNo rows in two ways. Entity Framework lookups and tracked adds, updates
 * and removals take effect only when the shared context is later saved. Raw commands on the
 * context's connection (an SQL resource run through SpCall, several stored procedures and one
 * scalar function) act on the database at once. Because those commands bypass the change tracker,
 * they do not see tracked changes that have not yet been saved. The procedure wrappers open the
 * connection only when it is closed, and most of them close it again after disposing the command.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeMoveItemSerialNoManager : BaseManager<THeMoveItemSerialNo>, ITHeMoveItemSerialNoManager
    {
        public THeMoveItemSerialNoManager(PantheonDbContext context)
            : base(context)
        {
        }

        THeMoveItemSerialNo ITHeMoveItemSerialNoManager.Get(string acKey, int anNo, string serialNo)
        {
            // FirstOrDefault with no ordering returns null when nothing matches. If several rows
            // share the key, it returns whichever one the database yields first.
            return this.DbEntitySet.FirstOrDefault (x => x.AcKey == acKey && x.AnNo == anNo && x.AcSerialNo == serialNo);
        }

        THeMoveItemSerialNo ITHeMoveItemSerialNoManager.Create(THeMoveItemSerialNo model)
        {
            return this.DbEntitySet.Add(model).Entity;
        }

        THeMoveItemSerialNo ITHeMoveItemSerialNoManager.Update(
            THeMoveItemSerialNo model,
            int userId)
        {
            // The change time (UTC) and the user are stamped on the model before Update, so they
            // are written together with the other changes on save.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            // Update attaches the model as Modified, so every column is written on save and not
            // just the changed ones. No save happens here.
            var updated = this.DbEntitySet.Update(model);

            // to prevent an PK update anlyze error
            updated.Property(x => x.AnQid).IsModified = false;

            return updated.Entity;
        }

        /// <summary>
        /// Declared public on the class rather than implemented explicitly, so it can be called
        /// through a THeMoveItemSerialNoManager reference.
        /// </summary>
        public void UpdateMoveSerialNumber(THeMoveItemSerialNo model, int userId, DateTime? dateDueNew)
        {
            // The SQL text is loaded from an embedded resource by name, and the values are bound
            // as named parameters. The command runs immediately, independent of the context's
            // pending changes.
            var sqlString = SqlResourceHelper.GetResourceContent("SerialNumbers.UpdateMoveSerialNumbers");
            SpCall.WithContext(this.Context)
                .WithSql(sqlString)
                .WithParameter("acKey", model.AcKey)
                .WithParameter("anNo", model.AnNo)
                .WithParameter("qty", model.AnQty)
                .WithParameter("packQty", model.AnPackQty)
                .WithParameter("serialNo", model.AcSerialNo)
                .WithParameter("dateDue", model.AdDateDue.ToString("yyyyMMdd"))
                .WithParameter("dateDueNew", (dateDueNew.HasValue ? dateDueNew.Value.ToString("yyyyMMdd") : model.AdDateDue.ToString("yyyyMMdd")))
                .WithParameter("userId", userId)
                .ExecuteCommand();
        }

        IEnumerable<THeMoveItemSerialNo> ITHeMoveItemSerialNoManager.GetAllByAcKeyAndAnNo(string acKey, int anNo)
        {
            // The query is returned typed as IEnumerable, so any further LINQ the caller applies
            // runs in memory, and each enumeration queries the database again.
            return this.DbEntitySet.Where (x => x.AcKey == acKey && x.AnNo == anNo);
        }

        IEnumerable<THeMoveItemSerialNo> ITHeMoveItemSerialNoManager.GetByAcKey(string acKey)
        {
            // The two Include calls load the move and ident navigation properties in the same
            // query when it is enumerated.
            return this.DbEntitySet
                .Where(x => x.AcKey == acKey)
                .Include (i => i.THeMoveOutNavigation)
                .Include (i => i.AcIdentNavigation);
        }

        void ITHeMoveItemSerialNoManager.DeleteByAcKeyAndSerialNo(string acKey, int anNo, string serialNo)
        {
            var serialNumbers = this.DbEntitySet.FirstOrDefault (x => x.AcKey == acKey && x.AnNo == anNo && x.AcSerialNo == serialNo);

            if (serialNumbers != null)
            {
                // Remove only marks the row Deleted. The caller must save the context for the
                // delete to happen, and no match means nothing is staged.
                this.DbEntitySet.Remove (serialNumbers);
            }
        }

        void ITHeMoveItemSerialNoManager.DeleteAllByAcKeyAndAnNo(string acKey, int anNo)
        {
            var itemSerialNumbers = this.DbEntitySet.Where(x => x.AcKey == acKey && x.AnNo == anNo);

            if (itemSerialNumbers != null)
            {
                // RemoveRange enumerates the query, loads every matching row and marks each one
                // Deleted. With no matches, nothing is staged.
                this.DbEntitySet.RemoveRange(itemSerialNumbers);
            }
        }

        void ITHeMoveItemSerialNoManager.DeleteUnusedMoveItemSerials(string acKey, int anNo, string type)
        {
            // Only rows of the given AcType whose AnQty is exactly zero are selected for removal.
            var unusedMoveItemSerches = this.DbEntitySet.Where(x => x.AcKey == acKey && x.AnNo == anNo && x.AcType == type && x.AnQty == 0);

            if (unusedMoveItemSerches != null)
            {
                this.DbEntitySet.RemoveRange(unusedMoveItemSerches);
            }
        }

        void ITHeMoveItemSerialNoManager.MoveSerialNoAddSales(MoveSerialNoAddSales data, int userId)
        {
            // The connection is held in a variable so it can be closed after the using block has
            // disposed the command.
            var contextCon = this.Context.Database.GetDbConnection();
            using (var command = contextCon.CreateCommand())
            {

                //set up the command to use a sp, and set up parameters
                command.CommandText = "pHE_MoveSerialNoAddSales";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", data.AcKey));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPoz", data.AnNo));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cTip", data.Type));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cIdent", data.Ident));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cStolpec", data.Column));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nUserId", userId));
                // @cTipDNSerialNo is sent as SQL NULL, and @dDateDue as the text "1900-01-01" in
                // an NVarChar-typed parameter, leaving the server to convert it to the procedure's
                // parameter type.
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cTipDNSerialNo", DBNull.Value));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDateDue", "1900-01-01"));

                //ensure connection is open, then
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                //runs the command and captures the result
                command.ExecuteNonQuery();
            }

            // Closing here happens only after ExecuteNonQuery returns normally, and it closes the
            // connection the context shares.
            contextCon.Close();
        }

        bool ITHeMoveItemSerialNoManager.MoveUpdateSerialNo(MoveUpdateSerialNo data, int userId)
        {
            var resultStatus = false;
            var contextCon = this.Context.Database.GetDbConnection();
            using (var command = contextCon.CreateCommand())
            {

                //set up the command to use a sp, and set up parameters
                command.CommandText = "pHE_MoveUpdateSerialNo";
                command.CommandType = CommandType.StoredProcedure;
                // A null or empty Receiver or Issuer is sent as an empty string, so neither of
                // these parameters is ever NULL.
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cPrejemnik", !string.IsNullOrEmpty(data.Receiver) ? data.Receiver : string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cIzdajatelj", !string.IsNullOrEmpty(data.Issuer) ? data.Issuer : string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cIdent", data.Ident));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cSerialNo", data.SerialNo));
                // @cSNPoMS is always "T" in this call.
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cSNPoMS", "T"));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nKolicina", data.Quantity));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nKolOld", data.QuantityOld));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nKolNew", data.QuantityNew));
                // One-character output parameter that the procedure sets to report the outcome.
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.Char, 1, direction:ParameterDirection.Output));
                // When DateDue or DateDueNew has no value, 1900-01-01 is sent in its place.
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDateDue", (data.DateDue.HasValue ? data.DateDue : new DateTime(1900, 1, 1))));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDateDueNew", (data.DateDueNew.HasValue ? data.DateDueNew : new DateTime(1900, 1, 1))));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nhUserId", userId));

                //ensure connection is open, then
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                //runs the command and captures the result
                command.ExecuteNonQuery();

                //parse result data and return
                resultStatus = command.Parameters["@cStatus"].Value != DBNull.Value ? (command.Parameters["@cStatus"].Value.ToString() == "T" ? true : false) : false;
            }

            contextCon.Close();

            // True only when @cStatus comes back as "T". DBNull or any other character gives
            // false.
            return resultStatus;
        }

        bool ITHeMoveItemSerialNoManager.SerialNoUpd(MoveUpdateSerialNo data, int userId)
        {
            var resultStatus = false;
            var contextCon = this.Context.Database.GetDbConnection();
            using (var command = contextCon.CreateCommand())
            {

                //set up the command to use a sp, and set up parameters
                command.CommandText = "pPA_SerialNoUpd";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cPrejemnik", !string.IsNullOrEmpty(data.Receiver) ? data.Receiver : string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cIzdajatelj", !string.IsNullOrEmpty(data.Issuer) ? data.Issuer : string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", data.AcKey));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPoz", data.AnNo));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cTip", data.Type));
                // A null SNWOType is sent as an empty string.
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cTipDN", data.SNWOType ?? string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cIdent", data.Ident));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cSerialNo", data.SerialNo));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cSNPoMS", "T"));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nKolicSerialNo", data.Quantity));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nKolic", data.QuantityNew));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@dDateDue", (data.DateDue.HasValue ? data.DateDue : new DateTime(1900, 1, 1))));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nUserId", userId));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.Char, 1, direction: ParameterDirection.Output));

                //ensure connection is open, then
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                //runs the command and captures the result
                command.ExecuteNonQuery();

                //parse result data and return
                resultStatus = command.Parameters["@cStatus"].Value != DBNull.Value ? (command.Parameters["@cStatus"].Value.ToString() == "T" ? true : false) : false;
            }

            contextCon.Close();

            // Status is derived the same way as in MoveUpdateSerialNo: "T" gives true, and
            // anything else, DBNull included, gives false.
            return resultStatus;
        }

        /// <summary>
        /// Runs the scalar function fHE_GetPackQty as a plain text command, because CommandType is
        /// left at its default.
        /// </summary>
        decimal ITHeMoveItemSerialNoManager.GetPackQty(string ident, decimal qty)
        {
            using (var command = this.Context.Database.GetDbConnection().CreateCommand())
            {

                //set up the command to use a sp, and set up parameters
                command.CommandText = "select dbo.fHE_GetPackQty(@ident, @qty)";
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@ident", ident));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@qty", qty));


                //ensure connection is open, then
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                // ExecuteScalar returns DBNull for an SQL NULL result, and its ToString is empty,
                // which leads to the zero branch.
                object result = command.ExecuteScalar();

                if (!string.IsNullOrEmpty(result.ToString()))
                {
                    // The value round-trips through a string. ToString and Convert.ToDecimal both
                    // use the current culture, so the decimal separator matches in both
                    // directions.
                    return Convert.ToDecimal(result.ToString());
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Runs pHE_InventorySerialNoSearch with only the key. It reads no output or result set, so
        /// any effect stays in the database.
        /// </summary>
        void ITHeMoveItemSerialNoManager.InventorySerialNoSearch(string acKey)
        {
            var contextCon = this.Context.Database.GetDbConnection();
            using (var command = contextCon.CreateCommand())
            {

                //set up the command to use a sp, and set up parameters
                command.CommandText = "pHE_InventorySerialNoSearch";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cKey", acKey));

                //ensure connection is open, then
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                //runs the command and captures the result
                command.ExecuteNonQuery();
            }

            // The connection is closed again after the procedure, as in the other procedure
            // wrappers, except GetPackQty, which leaves it open.
            contextCon.Close();
        }

    }
}
