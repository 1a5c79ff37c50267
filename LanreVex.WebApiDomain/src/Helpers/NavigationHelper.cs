/*
 * Calls the ppa_document_key_select procedure with a dbo table, a field value, a document type
 * filter and an optional receiver filter. It asks for one row in forward or backward order and
 * returns the scalar result as a string.
 */
using Microsoft.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class NavigationHelper
    {
        public static string? DocumentKeySelect(DbConnection conn, string tableName, string fieldName, string value, string docTypeFieldName, string docTypeValue, bool isPrevious, string? filterSubjectId = null)
        {
            using (DbCommand command = conn.CreateCommand())
            {
                command.CommandText = "ppa_document_key_select";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_schema", "dbo"));
                command.Parameters.Add(new SqlParameter("@p_table", tableName));
                command.Parameters.Add(new SqlParameter("@p_field_name", fieldName));
                command.Parameters.Add(new SqlParameter("@p_field_value", value));
                command.Parameters.Add(new SqlParameter("@p_type_field_name", docTypeFieldName));
                command.Parameters.Add(new SqlParameter("@p_type_field_value", docTypeValue));
                command.Parameters.Add(new SqlParameter("@p_top", 1));
                // @p_order is 1 when moving forward and 0 when isPrevious is true.
                command.Parameters.Add(new SqlParameter("@p_order", !isPrevious ? 1 : 0));
                command.Parameters.Add(new SqlParameter("@p_cFilterReceiver", filterSubjectId));
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                // ExecuteScalar gives the first column of the first row, or null when there is
                // none; the as-cast also gives null for DBNull or a non-string value. Exceptions
                // are not caught here, and the connection is left open.
                return command.ExecuteScalar() as string;
            }
        }
    }
}
