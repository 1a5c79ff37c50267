/*
 * Link row pairing invoice_item_id with order_item_id within a site, with references to
 * tRA_MoveItem and tRA_OrderItem. Both ids are non-nullable ints, so a row always needs both.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public partial class tRA_LinkMoveItemOrderItem
    {
        public int link_move_item_order_item_id { get; set; }
        public string link_move_item_order_item_uid { get; set; }
        public int invoice_item_id { get; set; }
        public int order_item_id { get; set; }
        public System.DateTime version_uts { get; set; }
        public int site_id { get; set; }

        public virtual tRA_MoveItem tRA_MoveItem { get; set; }
        public virtual tRA_OrderItem tRA_OrderItem { get; set; }
        public virtual tRA_ComSite tRA_ComSite { get; set; }
    }
}
