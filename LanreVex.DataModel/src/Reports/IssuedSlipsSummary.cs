/*
 * Holds one per-product total of issued slips, kept as a Double quantity.
 */
using System;

namespace LanreVex.DataModel.BusinessEntities.Reports
{
    public class IssuedSlipsSummary
    {
        public string ProductName { get; set; }

        public Double TotalQuantity { get; set; }
    }
}
