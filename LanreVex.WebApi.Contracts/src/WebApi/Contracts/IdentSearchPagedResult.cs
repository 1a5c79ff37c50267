/*
 * One page of ident search results with the filtered and total record counts.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class IdentSearchPagedResult
    {
        public List<IdentSearchResult> Records { get; set; }
        public int RecodsFiltered { get; set; }
        public int RecordsTotal { get; set; }
    }
}
