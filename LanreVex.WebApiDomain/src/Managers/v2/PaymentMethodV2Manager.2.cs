/*
 * Changes a payment method code by running a stored procedure with the old and new codes on the
 * context's own database connection; it returns true on success and false on any exception.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;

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
                using var command = Context.Database.GetDbConnection().CreateCommand();
                command.CommandText = "PHE_SETPAYMET_01";
                command.CommandType = System.Data.CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@p_acPayMethod", oldCode));
                command.Parameters.Add(new SqlParameter("@p_acPayMethod_new", newCode));

                // The context's connection is opened only if it is closed, and it is not closed
                // here; disposing the command at the end leaves the connection open.
                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                // The affected row count is ignored, so true means the call raised no exception,
                // not that any row changed.
                command.ExecuteNonQuery();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
