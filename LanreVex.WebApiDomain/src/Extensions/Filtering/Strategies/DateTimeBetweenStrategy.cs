/*
 * Keeps rows whose date column falls strictly between two calendar days. It compares the year,
 * month and day parts, so time of day is ignored and both boundary days are excluded.
 */
using LanreVex.WebApiDomain.Extensions.Filtering.Strategies;
using System;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class DateTimeBetweenStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            var datetimeProperty = filterColumn.ToFullDateTimeColumnName<T>();
            // The first clause requires a day after value and the second a day before value2; with
            // bounds on day 10 and day 12 of one month, only day 11 passes.
            return source.Where($"({datetimeProperty}.Year > @0 || ({datetimeProperty}.Year == @0 && ({datetimeProperty}.Month > @1 || ({datetimeProperty}.Month == @1 && {datetimeProperty}.Day > @2))))" +
                $"&&({datetimeProperty}.Year < @3 || ({datetimeProperty}.Year == @3&& ({datetimeProperty}.Month < @4 || ({datetimeProperty}.Month == @4 && {datetimeProperty}.Day < @5))))", ((DateTime)value).Year, ((DateTime)value).Month, ((DateTime)value).Day, ((DateTime)value2).Year, ((DateTime)value2).Month, ((DateTime)value2).Day);
        }
    }
}
