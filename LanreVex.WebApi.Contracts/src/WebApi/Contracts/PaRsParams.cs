/*
 * Carries one nullable TaxRateLastUpdate, the same field that TaxesListRequest carries.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaRsParams
    {
        public DateTime? TaxRateLastUpdate { get; set; }
    }
}
