/*
 * Result holder for an item's stock on a day, with a single decimal anStock.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Contracts
{
    public class FHeGetItemStockOnDay
    {
        public decimal anStock { get; set; }
    }
}
