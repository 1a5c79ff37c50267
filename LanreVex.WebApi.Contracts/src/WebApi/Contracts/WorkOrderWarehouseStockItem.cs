/*
 * Stock amount per warehouse, with a read-only text view of that amount.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderWarehouseStockItem
    {
        public int Id { get; set; }
        public string Warehouse { get; set; }
        public Decimal AnStock { get; set; }
        public string Stock
        {
            get
            {
                // Whole amounts print with no decimals, so 5.000 gives 5. Others keep up to two
                // places, so 2.456 gives 2.46, and the current culture picks the separator.
                if (AnStock % 1 == 0)
                {
                    return AnStock.ToString("0");
                }
                else
                {
                    return AnStock.ToString("0.##");
                }
            }
        }
    }
}
