/*
 * Reads one column from a data reader, returning C# null instead of a database null.
 */
using System.Data;

namespace LanreVex.WebApiDomain.Extensions
{
    public static class DataReaderExtensions
    {
        public static object GetDataNullCheck(this IDataReader reader, int ordinal)
        {
            return !reader.IsDBNull(ordinal) ? reader.GetValue(ordinal) : null;
        }
    }
}
