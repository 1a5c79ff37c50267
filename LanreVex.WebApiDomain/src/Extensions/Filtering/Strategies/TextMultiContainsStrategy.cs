/*
 * Searches several text columns at once, keeping a row when any column contains value ignoring
 * case; for Code and Name the expression becomes Code.ToLower().Contains(@0) ||
 * Name.ToLower().Contains(@0).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class TextMultiContainsStrategy : IMultiFilterStrategy
    {
        public IQueryable<T> MultiFilter<T>(IQueryable<T> source, List<string> filterColumns, object value)
        {
            var query = string.Empty;
            for (int i = 0; i < filterColumns.Count; i++)
            {
                query += $"{filterColumns[i]}.ToLower().Contains(@0)";
                // Adds || only between terms, never after the last one.
                if (filterColumns.Count > i + 1)
                {
                    query += $" || ";
                }
            }
            return source.Where(query, value.ToString().ToLower());
        }
    }
}
