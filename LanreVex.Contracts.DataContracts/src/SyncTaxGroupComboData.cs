/*
 * Tax group holding a nullable list of SyncTaxComboData id and name pairs, which gives a nested
 * shape that groups taxes under their group.
 */
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts
{
    public class SyncTaxGroupComboData
    {
        public int TaxGroupId { get; set; }

        public string? TaxGroup { get; set; }

        public List<SyncTaxComboData>? Taxes { get; set; }
    }

    public class SyncTaxComboData
    {
        public int TaxId { get; set; }

        public string? Tax { get; set; }
    }
}
