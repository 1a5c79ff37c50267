/*
 * One page of per-warehouse stock rows with the filtered and total record counts.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class IdentSearchStockPagedResult
    {
        public List<IdentSearchStockResult> Records { get; set; }
        public int RecodsFiltered { get; set; }
        public int RecordsTotal { get; set; }
    }
}
