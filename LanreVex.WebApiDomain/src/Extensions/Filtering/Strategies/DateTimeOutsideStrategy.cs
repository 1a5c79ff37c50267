/*
 * Keeps rows whose date falls before the first bound's day or after the second bound's day,
 * comparing year, month and day so the time of day never matters.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    /// <summary>
    /// Both end days are left out of the result, along with every day between them.
    /// </summary>
    class DateTimeOutsideStrategy : IFilterStrategy
    {
        /// <summary>
        /// Both value and value2 are cast to DateTime, so any other type throws.
        /// </summary>
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            var datetimeProperty = filterColumn.ToFullDateTimeColumnName<T>();
            // With bounds on days 10 and 12 of one month, day 9 matches the first half at any
            // hour, day 13 the second, and day 11 neither.
            return source.Where($"({datetimeProperty}.Year < @0 || ({datetimeProperty}.Year == @0 && ({datetimeProperty}.Month < @1 || ({datetimeProperty}.Month == @1 && {datetimeProperty}.Day < @2))))" +
                $"||({datetimeProperty}.Year > @3 || ({datetimeProperty}.Year == @3&& ({datetimeProperty}.Month > @4 || ({datetimeProperty}.Month == @4 && {datetimeProperty}.Day > @5))))", ((DateTime)value).Year, ((DateTime)value).Month, ((DateTime)value).Day, ((DateTime)value2).Year, ((DateTime)value2).Month, ((DateTime)value2).Day);
        }
    }
}
