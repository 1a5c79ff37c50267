/*
 * Helps the date strategies turn a filter column into a path whose Year, Month and Day can be
 * read, adding .Value when the target property is Nullable, and finds properties by
 * case-insensitive name.
 */
using System;
using System.Linq;
using System.Reflection;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    static class DateTimeHelper
    {
        public static string ToFullDateTimeColumnName<T>(this string filterColumn)
        {
            var index = filterColumn.IndexOf(".");
            Type type = typeof(T);
            string fullPropertyName = filterColumn;
            // Only the first dot is split: for Order.Created, Created is looked up on the type of
            // T's Order property.
            if (index > 0)
            {
                var childName = filterColumn.Substring(0, index);
                type = GetPropertyInfo(typeof(T), childName).PropertyType;
                fullPropertyName = filterColumn.Substring(index + 1, filterColumn.Length - index - 1);
            }

            if (!IsNullable(GetPropertyInfo(type, fullPropertyName)))
            {
                return filterColumn;
            }

            return $"{filterColumn}.Value";
        }
        public static PropertyInfo GetPropertyInfo(Type type, string name)
         => type.GetProperties().FirstOrDefault(q => q.Name.ToLower() == name.ToLower());
        public static bool IsNullable(PropertyInfo prop)
        {
            if (prop == null)
            {
                // Let it pass
                return true;
            }
            // PropertyInfo.ToString names the Nullable wrapper for a nullable property type, which
            // is what this test matches.
            return prop.ToString().Contains("Nullable");
        }
    }
}
