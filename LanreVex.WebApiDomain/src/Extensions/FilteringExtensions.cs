/*
 * Applies request-driven filters to queries by mapping a criterion name to a strategy that emits a
 * Dynamic LINQ Where. The string overload parses the raw values first: criteria starting with
 * dateTime yield a date without time, those starting with number yield int or double, and text
 * stays trimmed. The object overload picks the strategy, skips filtering on a null value or
 * unknown criterion, and checks the column against T's properties before it enters the expression
 * text. A separate overload searches several columns, choosing starts-with, ends-with or contains
 * from where % appears.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Filtering.Strategies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions
{
    public static class FilteringExtensions
    {
        #region public methods

        public static IQueryable<T> Filter<T>(this IQueryable<T> source, PagedRequest pagedRequest)
        {
            return source.Filter(pagedRequest.FilterColumn, pagedRequest.FilterCriteria, pagedRequest.FilterValue, pagedRequest.FilterValue2);
        }

        public static IQueryable<T> Filter<T>(this IQueryable<T> source, string filterColumn, string filterCriteria, string value, string value2)
        {
            // Both values are converted with the same criterion, so for numberBetween both bounds
            // become numbers; an unparsable number or date becomes null.
            var convertedValue = GetConvertedValue(filterCriteria, value);
            var convertedValue2 = GetConvertedValue(filterCriteria, value2);

            return source.Filter(filterColumn, filterCriteria, convertedValue, convertedValue2);
        }

        public static IQueryable<T> Filter<T>(this IQueryable<T> source, string filterColumn, string filterCriteria, object value, object value2)
        {
            var filterStrategy = GetFilterStrategy(filterCriteria);
            // A null value skips filtering entirely, including for textEmpty and textNonEmpty,
            // which ignore the value but still need one to run.
            if (value == null || filterStrategy == null)
            {
                return source;
            }
            // Validation happens before any expression is built, so only names that resolve to
            // real properties reach the expression text.
            if (!IsPropertyPath<T>(filterColumn))
            {
                throw new ArgumentException($"Unknown filter column '{filterColumn}'.", nameof(filterColumn));
            }
            return filterStrategy.Filter(source, filterColumn, value, value2);
        }

        /// <summary>
        /// Fills the column, criterion and both values from the defaults only when no filter column
        /// was sent; a request that names a column keeps its own criterion and values, even empty
        /// ones. Defaults are stored as strings so they go through the same parsing as request
        /// values.
        /// </summary>
        public static PagedRequest PrepareFilter(this PagedRequest pagedRequest, string defaultFilterColumn, string defaultFilterCriteria, object defaultValue, object defaultValue2)
        {
            if (string.IsNullOrWhiteSpace(pagedRequest.FilterColumn))
            {
                pagedRequest.FilterColumn = defaultFilterColumn;
                pagedRequest.FilterCriteria = defaultFilterCriteria;
                pagedRequest.FilterValue = defaultValue?.ToString();
                pagedRequest.FilterValue2 = defaultValue2?.ToString();
            }
            return pagedRequest;
        }

        public static IQueryable<T> Filter<T>(this IQueryable<T> source, List<string> filterColumns, string search)
        {
            // Only a search containing % triggers this filter; for example abc leaves the query
            // unchanged, while abc% filters.
            if (filterColumns.Count <= 0 || string.IsNullOrEmpty(search) || !search.Contains("%"))
            {
                return source;
            }

            foreach (var filterColumn in filterColumns)
            {
                if (!IsPropertyPath<T>(filterColumn))
                {
                    throw new ArgumentException($"Unknown filter column '{filterColumn}'.", nameof(filterColumns));
                }
            }

            // Every % is removed, not just the ends, so a%b searches for ab with starts-with.
            var value = search?.Replace("%", "");
            var filterStrategy = GetMultiFilterStrategy("textStartWith");

            // %abc% gives contains and %abc gives ends-with; any other placement, such as abc%,
            // keeps starts-with.
            if (search.StartsWith("%") && search.EndsWith("%"))
            {
                filterStrategy = GetMultiFilterStrategy("textContains");
            }
            else if (search.StartsWith("%"))
            {
                filterStrategy = GetMultiFilterStrategy("textEndsWith");
            }
            
            return filterStrategy.MultiFilter(source, filterColumns, value);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Maps a criterion name, matched case-sensitively, to a new strategy instance; unknown
        /// names return null, which makes Filter return the source unfiltered.
        /// </summary>
        private static IFilterStrategy GetFilterStrategy(string filterCriteria)
        {
            switch (filterCriteria)
            {
                case "textEmpty":
                    return new TextEmptyStrategy();

                case "textNonEmpty":
                    return new TextNotEmptyStrategy();

                case "textContains":
                    return new TextContainsStrategy();

                case "textNotContains":
                    return new TextNotContainsStrategy();

                case "textStartWith":
                    return new TextStartsWithStrategy();

                case "textEndsWith":
                    return new TextEndsWithStrategy();

                case "textEqual":
                    return new TextEqualStrategy();

                case "textNotEqual":
                    return new TextNotEqualStrategy();

                case "numberEqual":
                    return new NumberEqualStrategy();

                case "numberNotEqual":
                    return new NumberNotEqualStrategy();

                case "numberGreaterThan":
                    return new NumberGreaterThanStrategy();

                case "numberLessThan":
                    return new NumberLessThanStrategy();

                case "numberBetween":
                    return new NumberBetweenStrategy();

                case "numberOutside":
                    return new NumberOutsideStrategy();

                case "dateTimeEqual":
                    return new DateTimeEqualStrategy();

                case "dateTimeNotEqual":
                    return new DateTimeNotEqualStrategy();

                case "dateTimeGreaterThan":
                    return new DateTimeGreaterThanStrategy();

                case "dateTimeLessThan":
                    return new DateTimeLessThanStrategy();

                case "dateTimeBetween":
                    return new DateTimeBetweenStrategy();

                case "dateTimeOutside":
                    return new DateTimeOutsideStrategy();

                default:
                    return null;
            }
        }

        /// <summary>
        /// Walks a dotted path one segment at a time, matching names case-insensitively and
        /// stepping into each property's type; Order.Code succeeds only if T has Order and Order's
        /// type has Code.
        /// </summary>
        private static bool IsPropertyPath<T>(string column)
        {
            if (string.IsNullOrWhiteSpace(column))
            {
                return false;
            }
            var type = typeof(T);
            foreach (var part in column.Trim().Split('.'))
            {
                var property = type.GetProperties().FirstOrDefault(q => string.Equals(q.Name, part, StringComparison.OrdinalIgnoreCase));
                if (property == null)
                {
                    return false;
                }
                type = property.PropertyType;
            }
            return true;
        }

        /// <summary>
        /// Supports only the three names the search overload passes; any other name returns null.
        /// </summary>
        private static IMultiFilterStrategy GetMultiFilterStrategy(string filterCriteria)
        {
            switch (filterCriteria)
            {
                case "textContains":
                    return new TextMultiContainsStrategy();
                case "textStartWith":
                    return new TextMultiStartsWithStrategy();
                case "textEndsWith":
                    return new TextMultiEndsWithStrategy();
                default:
                    return null;
            }
        }

        private static object GetConvertedValue(string filterCriteria, string value)
        {
            // Trimming happens before the null check, so a whitespace-only value reaches text
            // strategies as an empty string.
            value = value?.Trim();
            if (value == null || string.IsNullOrEmpty(filterCriteria))
            {
                return null;
            }

            // The prefix picks the parsed type; the date strategies cast value to DateTime, which
            // this conversion provides.
            if (filterCriteria.StartsWith("dateTime"))
            {
                return GetDateTimeValue(value);
            }

            if (filterCriteria.StartsWith("number"))
            {
                return GetNumberValue(value);
            }

            return value;
        }
        #endregion

        #region helpers
        /// <summary>
        /// Parses with DateTime.TryParse under the current culture and keeps only the date, so a
        /// value with a time of day becomes midnight of that day.
        /// </summary>
        public static DateTime? GetDateTimeValue(string value)
        {
            if (!DateTime.TryParse(value, out var parsedValue))
            {
                return null;
            }

            // Remove any time component...
            parsedValue = parsedValue.Date;

            return parsedValue;
        }

        public static object GetNumberValue(string value)
        {
            // this method converts string value into integer or double
            if (!double.TryParse(value, out double parsedValue))
            {
                return null;
            }
            // For example 5.0 returns int 5 and 2.5 returns double 2.5.
            if (parsedValue % 1 == 0) // problem is that it always return double because TryParse(string, out double)
            {
                return (int)parsedValue; // so i need to check if this double value is not actually an integer and if so return it as integer
            }
            return parsedValue;
        }
        #endregion
    }
}
