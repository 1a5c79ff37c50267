/*
 * Reads and changes company-wide settings tied to the system-parameter table and runs the item
 * tax-change stored procedures. The current company is reached through the system-parameter row's
 * company reference. Update joins subjects to that reference, copies one sales-method flag and,
 * for HR localization, sets the fiscal tax type from it. The tax methods open the context's
 * connection when needed, call a stored procedure with string output parameters and return its
 * status and error text, while the other settings run SQL text fetched by name through
 * SqlResourceHelper via SpCall.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Data;
using Microsoft.Data.SqlClient;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers
{
    public class CompanyManager : BaseManager<THeSetSubj>, ICompanyManager
    {
        public CompanyManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Takes the first system-parameter row and returns its company with parity post and
        /// country loaded; the company Include is repeated because each ThenInclude path has to
        /// start from the root.
        /// </summary>
        public THeSetSubj GetCurrentlySetCompany()
        {
            TPaSysParam paParam = Context.TPaSysParam
                .Include(s => s.AcOurCompanyNavigation)
                    .ThenInclude(a => a.AcParityPostNavigation)
                .Include(s => s.AcOurCompanyNavigation)
                    .ThenInclude(a => a.AcCountryNavigation)
                .FirstOrDefault();

            return paParam.AcOurCompanyNavigation;
        }
        public THeSetSubj Update(THeSetSubj companySetting, Code localization)
        {
            try
            {
                // Keeps only subjects whose AcSubject equals a parameter row's AcOurCompany;
                // SingleOrDefault throws when more than one matches.
                THeSetSubj subject = Context.THeSetSubj.Join(
                    Context.TPaSysParam,
                    a => a.AcSubject,
                    b => b.AcOurCompany,
                    (a, b) => a)
                    .SingleOrDefault();

                // When no subject matches, nothing changes and the incoming companySetting is
                // returned as is.
                if (subject != null)
                {
                    subject.AcSuppSaleMet = companySetting.AcSuppSaleMet;
                    // Only AcSuppSaleMet is copied from the input, and the key is kept out of the
                    // update.
                    DbEntitySet.Update(subject).Property(x => x.AnQid).IsModified = false;

                    // For HR localization the first parameter row's fiscal tax type follows the
                    // flag: "1" gives "T", and any other value, null included, gives "F". The
                    // change is made on the loaded entity and is not saved here.
                    if (localization == Code.HR)
                    {
                        var param = Context.TPaSysParam.First();
                        if (companySetting.AcSuppSaleMet == "1")
                        {
                            param.AcFiscalTaxType = "T";
                        }
                        else
                        {
                            param.AcFiscalTaxType = "F";
                        }
                    }

                    return subject;
                }
            }
            catch
            {
                // Any exception from the lookup or update is replaced by this message, without the
                // original exception attached.
                throw new Exception("You are missing company settings in database");
            }

            return companySetting;
        }

        /// <summary>
        /// Behaves as ChangeCompanyTax(true), always asking the procedure to create a backup.
        /// </summary>
        public ItemChangeTaxResult ChangeCompanyTax()
        {
            ItemChangeTaxResult taxResult = new ItemChangeTaxResult();

            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pPA_SetItemChangeTax";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cCreateBackup", (object)"T"));
                // Output parameters are VarChar with size -1, meaning max length, and get empty
                // initial values before execution.
                command.Parameters.Add(new SqlParameter("@p_cStatus", System.Data.SqlDbType.VarChar, -1) { Direction = ParameterDirection.Output });
                command.Parameters.Add(new SqlParameter("@p_cError", System.Data.SqlDbType.VarChar, -1) { Direction = ParameterDirection.Output });

                command.Parameters["@p_cStatus"].Value = "";
                command.Parameters["@p_cError"].Value = "";

                // The connection belongs to the context, so it is opened only when closed and is
                // not closed here; the using block disposes only the command.
                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                command.ExecuteNonQuery();

                // Outputs are read after ExecuteNonQuery, and a DBNull output becomes an empty
                // string through ToString.
                taxResult.Status = command.Parameters["@p_cStatus"].Value.ToString();
                taxResult.Error = command.Parameters["@p_cError"].Value.ToString();
            }

            return taxResult;
        }

        /// <summary>
        /// Calls the revert procedure, which takes no backup flag; status and error come back as in
        /// ChangeCompanyTax.
        /// </summary>
        public ItemChangeTaxResult RevertCompanyTax()
        {
            ItemChangeTaxResult taxResult = new ItemChangeTaxResult();

            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pPA_SetItemChangeTaxRevert";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cStatus", System.Data.SqlDbType.VarChar, -1) { Direction = ParameterDirection.Output });
                command.Parameters.Add(new SqlParameter("@p_cError", System.Data.SqlDbType.VarChar, -1) { Direction = ParameterDirection.Output });

                command.Parameters["@p_cStatus"].Value = "";
                command.Parameters["@p_cError"].Value = "";

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                command.ExecuteNonQuery();

                taxResult.Status = command.Parameters["@p_cStatus"].Value.ToString();
                taxResult.Error = command.Parameters["@p_cError"].Value.ToString();
            }

            return taxResult;
        }

        public void SetGoogleApiKey(string googleApiKey)
        {
            // The key is passed to the shared SQL as the GoogleApiKey parameter, and nothing is
            // returned.
            string sql = SqlResourceHelper.GetResourceContent("_Shared.SetGoogleApiKey");

            SpCall
                .WithContext(Context)
                .WithSql(sql)
                .WithParameter("GoogleApiKey", googleApiKey)
                .ExecuteCommand();
        }

        public int? GetAutoLogoffValue()
        {
            string sql = SqlResourceHelper.GetResourceContent("Settings.GetAutoLogoffValue");
            var result = SpCall
                .WithContext(Context)
                .WithSql(sql)
                .Execute<Models.FPaSettingsDataRead>()
                .FirstOrDefault();

            // Returns null when no row comes back or its Value is null or empty; otherwise
            // int.Parse converts the text, so "15" gives 15 and "15m" throws FormatException.
            if (string.IsNullOrEmpty(result?.Value))
                return null;

            return int.Parse(result.Value);
        }
        public void SetAutoLogoffValue(int autoLogoffValue)
        {
            // The value is written through the autologoff parameter without any range check here.
            string sql = SqlResourceHelper.GetResourceContent("Settings.SetAutoLogoffValue");

            SpCall
                .WithContext(Context)
                .WithSql(sql)
                .WithParameter("autologoff", autoLogoffValue)
                .ExecuteCommand();
        }

        /// <summary>
        /// backup true sends "T" and false sends "F" as the create-backup flag; the call is
        /// otherwise identical to the parameterless overload.
        /// </summary>
        public ItemChangeTaxResult ChangeCompanyTax(bool backup)
        {
            ItemChangeTaxResult taxResult = new ItemChangeTaxResult();

            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pPA_SetItemChangeTax";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cCreateBackup", (object)(backup ? "T" : "F")));
                command.Parameters.Add(new SqlParameter("@p_cStatus", System.Data.SqlDbType.VarChar, -1) { Direction = ParameterDirection.Output });
                command.Parameters.Add(new SqlParameter("@p_cError", System.Data.SqlDbType.VarChar, -1) { Direction = ParameterDirection.Output });

                command.Parameters["@p_cStatus"].Value = "";
                command.Parameters["@p_cError"].Value = "";

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                command.ExecuteNonQuery();

                taxResult.Status = command.Parameters["@p_cStatus"].Value.ToString();
                taxResult.Error = command.Parameters["@p_cError"].Value.ToString();
            }

            return taxResult;
        }
    }
}
