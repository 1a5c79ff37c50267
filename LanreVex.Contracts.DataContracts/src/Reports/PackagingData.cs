/*
 * Packaging report row by type, with quantity, end-user quantity and total weight, all decimal.
 */
using System;

namespace LanreVex.Contracts.DataContracts.Reports
{
    public class PackagingData
    {
        public string? Type { get; set; }
        public decimal Quantity { get; set; }
        public decimal EndUserQuantity { get; set; }
        public decimal TotalWeight { get; set; }
    }
}
