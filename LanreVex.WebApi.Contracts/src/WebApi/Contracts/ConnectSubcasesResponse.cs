/*
 * Result of a subcase connect: success flag, message, connected and total counts, and an error
 * list.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ConnectSubcasesResponse
    {
        public bool Success { get; set; }
        /// <summary>
        /// Starts as an empty list, so errors can be added without a null check.
        /// </summary>
        public List<string> Errors { get; set; } = new List<string>();
        public int ConnectedCount { get; set; }
        public int TotalCount { get; set; }
        public string Message { get; set; }
    }
}
