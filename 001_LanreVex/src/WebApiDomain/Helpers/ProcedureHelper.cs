/*
 * Extension helpers for ADO.NET: typed reads from data readers and commands that turn database
 * nulls into defaults, and a builder for SqlParameter objects whose direction defaults to Output.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;

    public static class ProcedureHelper
    {
        public static T GetReaderData<T>(this DbDataReader dataReader, string name)
        {
            object result = null;

            // Nulls become "", DateTime.MinValue or zero; bool reads a text column and is true
            // only for "T". Any other T leaves result null, and Convert.ChangeType then throws for
            // a value type and returns null for a reference type.
            if (typeof(string) == typeof(T))
            {
                result = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetString(dataReader.GetOrdinal(name)) : string.Empty;
            }
            else if (typeof(DateTime) == typeof(T))
            {
                result = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetDateTime(dataReader.GetOrdinal(name)) : DateTime.MinValue;
            }
            else if (typeof(decimal) == typeof(T))
            {
                result = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetDecimal(dataReader.GetOrdinal(name)) : decimal.Zero;
            }
            else if (typeof(double) == typeof(T))
            {
                result = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetDouble(dataReader.GetOrdinal(name)) : 0;
            }
            else if (typeof(int) == typeof(T))
            {
                result = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetInt32(dataReader.GetOrdinal(name)) : 0;
            }
            else if (typeof(bool) == typeof(T))
            {
                result = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetString(dataReader.GetOrdinal(name)) == "T" : false;
            }

            return (T)Convert.ChangeType(result, typeof(T));
        }

        public static T GetParameterData<T>(this DbCommand command, string name)
        {
            // The cast unboxes, so T must be the exact boxed type, decimal for Money and double
            // for Float; a database null gives default(T).
            return (command.Parameters[name].Value != DBNull.Value) ? (T)command.Parameters[name].Value : default(T);
        }

        public static SqlParameter CreateParameter(string name, SqlDbType sqlDbType, int? size = null, object value = null, ParameterDirection parameterDirection = ParameterDirection.Output)
        {
            var result = size != null ? new SqlParameter(name, sqlDbType, size.Value) : new SqlParameter(name, sqlDbType);
            
            result.Direction = parameterDirection;

            // Value is set only when one is given, so output parameters go out without a value.
            if (value != null)
            {
                result.Value = value;
            }

            return result;
        }
    }
}
