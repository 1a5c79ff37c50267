/*
 * Keeps rows whose date column is on a different calendar day from value; a difference in any one
 * of year, month or day is enough, and time of day is ignored.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class DateTimeNotEqualStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            var datetimeProperty = filterColumn.ToFullDateTimeColumnName<T>();
            return source.Where($"({datetimeProperty}.Year != @0 || {datetimeProperty}.Month != @1 || {datetimeProperty}.Day != @2)", ((DateTime)value).Year, ((DateTime)value).Month, ((DateTime)value).Day);
        }
    }
}
