/*
 * Inputs for an allowed-shortage lookup of one Ident in one Warehouse. Alongside the Filter it
 * carries the ident's shortage percent, a turnover quantity and the AllowedShortage amount as
 * decimals.
 */
namespace LanreVex.WebApi.Contracts
{
    public class InventoryGetAllowedShortageRequest
    {
        public string Ident { get; set; }
        public string Warehouse { get; set; }
        public string Filter { get; set; }
        public decimal IdentAllowedShortagePercent { get; set; }
        public decimal AllowedShortageTurnoverQty { get; set; }
        public decimal AllowedShortage { get; set; }
    }
}
