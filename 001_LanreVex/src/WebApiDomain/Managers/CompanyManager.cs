/*
 * Reads and changes the company record that the system parameter row names as the own company, and
 * runs stored procedures that change or revert item taxes. The company is reached through
 * TPaSysParam.AcOurCompany, so reading and updating it depend on that row existing. Update only
 * marks tracked entities and leaves saving to the caller. The tax procedures open the context's
 * connection when needed and return the procedure's status and error texts.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class CompanyManager : BaseManager<THeSetSubj>, ICompanyManager
    {
        public CompanyManager(PantheonDbContext context)
            : base(context)
        {
        }

        public THeSetSubj GetCurrentlySetCompany()
        {
            // Takes the first system parameter row and returns its company, with country and post
            // loaded. The Include is repeated so each ThenInclude chain starts from the company.
            // With no parameter row, FirstOrDefault yields null and the member access throws.
            return Context.TPaSysParam
                .Include(s => s.AcOurCompanyNavigation)
                .ThenInclude(a => a.AcCountryNavigation)
                .Include(s => s.AcOurCompanyNavigation)
                .ThenInclude(a => a.AcParityPostNavigation)
                .FirstOrDefault()
                .AcOurCompanyNavigation;
        }
        public THeSetSubj Update(THeSetSubj companySetting, Code localization)
        {
            try
            {
                // Finds the company whose subject code equals the system parameter's own-company
                // code. SingleOrDefault throws if the join yields more than one row, and the catch
                // turns that into the generic exception.
                var companyEntity = Context.THeSetSubj.Join(Context.TPaSysParam,
                    a => a.AcSubject, b => b.AcOurCompany, (a, b) => a).SingleOrDefault();
                if (companyEntity != null)
                {
                    // Only the sale-method flag is copied from the input. AnQid is excluded from
                    // the update so the key column is not written.
                    companyEntity.AcSuppSaleMet = companySetting.AcSuppSaleMet;
                    DbEntitySet.Update(companyEntity)
                            .Property(x => x.AnQid).IsModified = false;

                    // For HR localization the fiscal tax type follows the flag: "1" gives "T", and
                    // any other value, null included, gives "F".
                    if (localization == Code.HR)
                    {
                        var sysParam = Context.TPaSysParam.First();
                        if (companySetting.AcSuppSaleMet == "1")
                        {
                            sysParam.AcFiscalTaxType = "T";
                        }
                        else
                        {
                            sysParam.AcFiscalTaxType = "F";
                        }
                    }
                    return companyEntity;
                }
            }
            catch
            {
                // Any failure inside the try block surfaces as this message, not just a missing
                // row, and the original exception is not attached.
                throw new Exception("You are missing company settings in database");
            }
            // Reached when no company row matches. The input object is returned unchanged and
            // nothing is marked for update.
            return companySetting;
        }
        public ItemChangeTaxResult ChangeCompanyTax()
        {
            ItemChangeTaxResult result = new ItemChangeTaxResult();
            DbConnection conn = Context.Database.GetDbConnection();
            using (var command = conn.CreateCommand())
            {
                // Asks the procedure to create a backup before changing item taxes. Its outcome
                // comes back only through the two output parameters.
                command.CommandText = "pPA_SetItemChangeTax";
                command.CommandType = CommandType.StoredProcedure;

                // Define the parameters
                command.Parameters.Add(new SqlParameter("@p_cCreateBackup", "T")); // input parameter
                // The VarChar output parameters use the maximum size, so the returned text length
                // is limited only by the procedure's declaration.
                var sParam = new SqlParameter("@p_cStatus", SqlDbType.VarChar, -1);
                sParam.Direction = ParameterDirection.Output;
                command.Parameters.Add(sParam); // output parameter

                sParam = new SqlParameter("@p_cError", SqlDbType.VarChar, -1);
                sParam.Direction = ParameterDirection.Output;
                command.Parameters.Add(sParam); // output parameter

                // Values are reset before execution. Afterwards, an output left as SQL NULL comes
                // back as DBNull, whose ToString is an empty string.
                command.Parameters["@p_cStatus"].Value = "";
                command.Parameters["@p_cError"].Value = "";

                // The connection belongs to the context and is opened here only if it is closed.
                // It is left open afterwards.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
                result.Status = command.Parameters["@p_cStatus"].Value.ToString();
                result.Error = command.Parameters["@p_cError"].Value.ToString();
            }
            return result;
        }
        public ItemChangeTaxResult RevertCompanyTax()
        {
            ItemChangeTaxResult result = new ItemChangeTaxResult();
            DbConnection conn = Context.Database.GetDbConnection();
            using (var command = conn.CreateCommand())
            {
                // Same call shape as ChangeCompanyTax but without the backup input, so only status
                // and error are exchanged.
                command.CommandText = "pPA_SetItemChangeTaxRevert";
                command.CommandType = CommandType.StoredProcedure;

                var sParam = new SqlParameter("@p_cStatus", SqlDbType.VarChar, -1);
                sParam.Direction = ParameterDirection.Output;
                command.Parameters.Add(sParam); // output parameter

                sParam = new SqlParameter("@p_cError", SqlDbType.VarChar, -1);
                sParam.Direction = ParameterDirection.Output;
                command.Parameters.Add(sParam); // output parameter

                command.Parameters["@p_cStatus"].Value = "";
                command.Parameters["@p_cError"].Value = "";

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
                result.Status = command.Parameters["@p_cStatus"].Value.ToString();
                result.Error = command.Parameters["@p_cError"].Value.ToString();
            }
            return result;
        }

        public void SetGoogleApiKey(string googleApiKey)
        {
            // The SQL text is loaded from an embedded resource and run with the given key as its
            // only parameter. No result is read.
            var sql = SqlResourceHelper.GetResourceContent("_Shared.SetGoogleApiKey");
            SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("GoogleApiKey", googleApiKey)
                .ExecuteCommand();
        }
    }
}
