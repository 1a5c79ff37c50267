/*
 * Applies paging and sorting from a PagedRequest to queries. Paging is Skip then Take unless
 * take-all is requested. Sorting checks every comma-separated column path against T's properties
 * before handing the text to Dynamic LINQ OrderBy. PrepareSort fills in a default column and, for
 * a descending default, a default order.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions
{
    public static class PagingExtensions
    {
        #region constants
        public static string SortOrderDesc => "DESC";
        public static string SortOrderAsc => "ASC";
        #endregion

        #region dto methods
        /// <summary>
        /// skip is a row count, not a page number: Start 20 with Length 10 returns rows 21 to 30.
        /// </summary>
        public static IQueryable<T> Paginate<T>(this IQueryable<T> source, int skip, int pageSize)
        {
            return source.Skip(skip).Take(pageSize);
        }

        public static IQueryable<T> Paginate<T>(this IQueryable<T> source, PagedRequest pagedRequest)
        {
            if (pagedRequest.TakeAll)
            {
                return source;
            }
            return source.Paginate(pagedRequest.Start, pagedRequest.Length);
        }

        /// <summary>
        /// A call with only the request binds to the overload above, which reads TakeAll; this one
        /// ignores TakeAll and uses only the flag.
        /// </summary>
        public static IQueryable<T> Paginate<T>(this IQueryable<T> source, PagedRequest pagedRequest, bool takeAll = false)
        {
            if (takeAll)
            {
                return source;
            }
            return source.Paginate(pagedRequest.Start, pagedRequest.Length);
        }

        #endregion

        #region sort methods

        public static IQueryable<T> SortBy<T>(this IQueryable<T> source, string sortColumn, string sortOrder)
        {
            // Order is trimmed and uppercased, so desc becomes DESC; null or any other word falls
            // back to ASC.
            sortOrder = sortOrder?.Trim().ToUpper();
            if (sortOrder != SortOrderAsc && sortOrder != SortOrderDesc)
            {
                sortOrder = SortOrderAsc;
            }
            EnsureSortColumn<T>(sortColumn);
            return source.OrderBy(sortColumn + " " + sortOrder);
        }

        public static IQueryable<T> Sort<T>(this IQueryable<T> source, PagedRequest pagedRequest)
        {
            // Without a sort column the source order is left as it is and SortOrder is ignored.
            if (string.IsNullOrEmpty(pagedRequest.SortColumn))
            {
                return source;
            }
            return source.SortBy(pagedRequest.SortColumn, pagedRequest.SortOrder);
        }

        public static IQueryable<T> SortByAsc<T>(this IQueryable<T> source, string sortColumn)
        {
            EnsureSortColumn<T>(sortColumn);
            return source.OrderBy(sortColumn + " " + SortOrderAsc);
        }

        public static IQueryable<T> SortByDesc<T>(this IQueryable<T> source, string sortColumn)
        {
            EnsureSortColumn<T>(sortColumn);
            return source.OrderBy(sortColumn + " " + SortOrderDesc);
        }

        private static void EnsureSortColumn<T>(string sortColumn)
        {
            // Each comma-separated entry must be a bare property path; an empty or null column, a
            // trailing comma, or a direction word inside an entry such as Name DESC throws.
            foreach (var column in (sortColumn ?? string.Empty).Split(','))
            {
                var type = typeof(T);
                var parts = column.Trim().Split('.');
                foreach (var part in parts)
                {
                    var property = type.GetProperties().FirstOrDefault(q => string.Equals(q.Name, part, StringComparison.OrdinalIgnoreCase));
                    if (property == null)
                    {
                        throw new ArgumentException($"Unknown sort column '{sortColumn}'.", nameof(sortColumn));
                    }
                    type = property.PropertyType;
                }
            }
        }

        public static PagedRequest PrepareSort(this PagedRequest pagedRequest, string defaultSortColumn)
        {
            return pagedRequest.PrepareSort(defaultSortColumn, SortOrderDesc);
        }

        public static PagedRequest PrepareSort(this PagedRequest pagedRequest, string defaultSortColumn, string defaultSortOrder)
        {
            if (string.IsNullOrWhiteSpace(pagedRequest.SortColumn))
            {
                pagedRequest.SortColumn = defaultSortColumn;
            }

            // Order is defaulted only for DESC: with an ASC default an empty SortOrder stays
            // empty, and SortBy then treats it as ascending.
            if (string.IsNullOrWhiteSpace(pagedRequest.SortOrder) && defaultSortOrder == SortOrderDesc)
            {
                pagedRequest.SortOrder = SortOrderDesc;
            }
            return pagedRequest;
        }
        #endregion
    }
}
