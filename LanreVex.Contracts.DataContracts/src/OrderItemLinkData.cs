/*
 * Link record with its own uid, pairing one order item uid with one invoice item uid.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class OrderItemLinkData
    {
        public string link_move_item_order_item_uid { get; set; }
        public string order_item_uid { get; set; }
        public string invoice_item_uid { get; set; }
    }
}
