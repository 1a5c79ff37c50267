/*
 * One counted line of an inventory. It holds inventory_uid as a string, whereas InventoryData
 * keeps it as a Guid. Stock, counted quantity, surplus and deficit are nullable, so any of them
 * may be absent.
 */
using System;

namespace LanreVex.Contracts.DataContracts {
    public class InventoryItemData {
        public Guid inventory_item_uid { get; set; }

        public string inventory_uid { get; set; }

        public string product_uid { get; set; }

        public string warehouse_item_uid { get; set; }

        public string product_name { get; set; }

        public string measure_name { get; set; }

        public decimal? quantity_stock { get; set; }

        public decimal? quantity { get; set; }

        public decimal? surplus { get; set; }

        public decimal? deficit { get; set; }

    }
}
