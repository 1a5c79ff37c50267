/*
 * Renames a payment method code by calling a stored procedure over the context's raw connection
 * with the old and new codes, and reports the outcome as a bool.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Data;
namespace LanreVex.WebApiDomain.Managers.v2
{
    public class PaymentMethodV2Manager : BaseManager<VHeSetPayMet>, IPaymentMethodV2Manager
    {
        public PaymentMethodV2Manager(PantheonDbContext context) : base(context)
        {
        }

        public bool ChangePaymentMethodCode(string oldCode, string newCode)
        {
            try
            {
                using var cmd = Context.Database.GetDbConnection().CreateCommand();
                cmd.CommandText = "PHE_SETPAYMET_01";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_acPayMethod", oldCode));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_acPayMethod_new", newCode));

                // The connection is opened only if it is not already open, and this method never
                // closes it; disposing the command leaves the connection open.
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                // Any exception becomes false, whether it comes from opening the connection or
                // from the procedure, so callers get no error details.
                return false;
            }
        }
    }
}
