/*
 * Lookup filters. Year defaults to 0, and the worker list and search term default to null.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class VacationPeriodsLookupRequest
    {
        public int Year { get; set; } = 0;

        public List<string> Workers { get; set; } = null;
        public string SearchTerm { get; set; } = null;
    }
}
