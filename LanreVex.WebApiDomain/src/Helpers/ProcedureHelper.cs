/*
 * Extension helpers for stored-procedure work: reading typed column values from a data reader,
 * reading output-parameter values from a command after it runs, and building SqlParameters.
 */
using Microsoft.Data.SqlClient;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApiDomain.Helpers
{
    /// <summary>
    /// Helper methods for Stored Procedures parameters
    /// </summary>
    public static class ProcedureHelper
    {
        /// <summary>
        /// Extracts the data from specific column 
        /// </summary>
        /// <typeparam name="T">Type return value</typeparam>
        /// <param name="dataReader">Data to read</param>
        /// <param name="name">Column name</param>
        /// <returns></returns>
        public static T GetReaderData<T>(this DbDataReader dataReader, string name)
        {
            dynamic readerData = null!;
            // The branch is chosen by T. Only string, DateTime, decimal, double, int and bool are
            // mapped.
            if (typeof(string) == typeof(T))
            {
                readerData = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetString(dataReader.GetOrdinal(name)) : string.Empty;
            }
            else if (typeof(DateTime) == typeof(T))
            {
                // A NULL date comes back as DateTime.MinValue, not null, so callers have to
                // compare against MinValue.
                readerData = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetDateTime(dataReader.GetOrdinal(name)) : DateTime.MinValue;
            }
            else if (typeof(decimal) == typeof(T))
            {
                readerData = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetDecimal(dataReader.GetOrdinal(name)) : decimal.Zero;
            }
            else if (typeof(double) == typeof(T))
            {
                readerData = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetDouble(dataReader.GetOrdinal(name)) : 0.00d;
            }
            else if (typeof(int) == typeof(T))
            {
                readerData = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ? dataReader.GetInt32(dataReader.GetOrdinal(name)) : 0;
            }
            else if (typeof(bool) == typeof(T))
            {
                // The flag is read as text. Only an exact "T" gives true, so "F", "t" and NULL all
                // give false. The column must be a string type, or GetString throws.
                readerData = !dataReader.IsDBNull(dataReader.GetOrdinal(name)) ?
                             dataReader.GetString(dataReader.GetOrdinal(name)) == "T" : false;
            }
            return (T)Convert.ChangeType(readerData, typeof(T));
        }

        public static T GetParameterData<T>(this DbCommand command, string name)
        {
            // This is meant to be read after the command has run. DBNull gives default(T), such as
            // null, 0 or false. The cast unboxes, so the stored type must match T exactly; an int
            // value read as long throws.
            if (command.Parameters[name].Value != DBNull.Value)
            {
                return (T)command.Parameters[name].Value;
            }
            return default;
        }

        /// <summary>
        /// The direction defaults to Output, so input parameters must pass ParameterDirection.Input
        /// explicitly.
        /// </summary>
        public static SqlParameter CreateParameter(
            string name,
            SqlDbType sqlDbType,
            int? size = null,
            object value = null!,
            ParameterDirection direction = ParameterDirection.Output)
        {
            SqlParameter sqlParameter;

            if (size.HasValue)
            {
                sqlParameter = new SqlParameter(name, sqlDbType, size.Value);
            }
            else
            {
                sqlParameter = new SqlParameter(name, sqlDbType);
            }

            sqlParameter.Direction = direction;
            // A null value leaves Value unset instead of assigning it.
            if (value != null) sqlParameter.Value = value;

            return sqlParameter;
        }
    }
}
