using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Model used to return paginated queries. TotalCount property indicates the total amount of items that the query
    /// returns without pagination
    /// </summary>
    public class PagedQueryResult<T> 
    {
        /// <summary>
        /// Returns the count of the query without any limit or pagination
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// List of results
        /// </summary>
        public List<T> Items { get; set; }
    }
}
