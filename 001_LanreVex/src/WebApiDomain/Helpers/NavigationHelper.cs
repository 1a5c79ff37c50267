/*
 * Looks up the key of a neighbouring document through the ppa_document_key_select stored procedure
 * on the caller's connection and returns it as a string.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class NavigationHelper
    {
        public static string DocumentKeySelect(DbConnection conn, string tableName, string fieldName, string value, string docTypeFieldName, string docTypeValue, bool isPrevious, string filterSubjectId = null)
        {
            using (DbCommand dbCommand = conn.CreateCommand())
            {
                dbCommand.CommandText = "ppa_document_key_select";
                dbCommand.CommandType = CommandType.StoredProcedure;

                dbCommand.Parameters.Add(new SqlParameter("@p_schema", "dbo"));
                dbCommand.Parameters.Add(new SqlParameter("@p_table", tableName));
                dbCommand.Parameters.Add(new SqlParameter("@p_field_name", fieldName));
                dbCommand.Parameters.Add(new SqlParameter("@p_field_value", value));
                dbCommand.Parameters.Add(new SqlParameter("@p_type_field_name", docTypeFieldName));
                dbCommand.Parameters.Add(new SqlParameter("@p_type_field_value", docTypeValue));
                // Asks for one row; isPrevious true sends order 0, false sends 1.
                dbCommand.Parameters.Add(new SqlParameter("@p_top", 1));
                dbCommand.Parameters.Add(new SqlParameter("@p_order", isPrevious ? 0 : 1));
                dbCommand.Parameters.Add(new SqlParameter("@p_cFilterReceiver", filterSubjectId));

                if (dbCommand.Connection.State != ConnectionState.Open)
                {
                    // The connection is opened if needed and stays open after the call.
                    dbCommand.Connection.Open();
                }

                // ExecuteScalar gives the first column of the first row; no row, a database null
                // or a non-string value all become null through the as cast.
                return dbCommand.ExecuteScalar() as string;
            }
        }
    }
}
