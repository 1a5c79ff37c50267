/*
 * Reads columns from an IDataReader by ordinal. Each method checks IsDBNull before the typed read,
 * so a database NULL returns a fallback value instead of reaching the typed getter.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Data;

namespace LanreVex.WebApiDomain.Extensions
{
    public static class DataReaderExtensions
    {
        public static object GetDataNullCheck(this IDataReader reader, int ordinal)
        {
            return reader.IsDBNull(ordinal) ? null : reader.GetValue(ordinal);

        }
        /// <summary>
        /// A NULL column returns 0 here and in the Int64 version, so callers cannot tell NULL apart
        /// from a stored zero.
        /// </summary>
        public static int GetNullableInt32(this IDataReader reader, int ordinal)
        {
            return !reader.IsDBNull(ordinal) ? reader.GetInt32(ordinal) : 0;
        }

        public static long GetNullableInt64(this IDataReader reader, int ordinal)
        {
            return !reader.IsDBNull(ordinal) ? reader.GetInt64(ordinal) : 0;
        }

        public static string GetNullableString(this IDataReader reader, int ordinal)
        {
            return !reader.IsDBNull(ordinal) ? reader.GetString(ordinal) : null;
        }

        /// <summary>
        /// Only the date reader keeps NULL distinct, because it returns a nullable DateTime.
        /// </summary>
        public static DateTime? GetNullableDateTime(this IDataReader reader, int ordinal)
        {
            return !reader.IsDBNull(ordinal) ? reader.GetDateTime(ordinal) : (DateTime?)null;
        }
    }
}
