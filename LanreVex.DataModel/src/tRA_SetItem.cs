/*
 * Describes one item record: its identifiers, prices, stock and sale flags, and sync fields, plus
 * references to its site, picture, tRA_SetUM, tax group, category and type. Each int key such as
 * measure_id or tax_group_id sits beside a virtual navigation property of the matching type. The
 * collections list the move, order, device, stock, inventory and pack records that point back at
 * the item. The constructor gives each of the nine collections an empty HashSet, so a newly built
 * item can be linked to others without null checks.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_SetItem
    {
        public tRA_SetItem()
        {
            this.tRA_MoveItem = new HashSet<tRA_MoveItem>();
            this.tRA_OrderItem = new HashSet<tRA_OrderItem>();
            this.tRA_SetDeviceItem = new HashSet<tRA_SetDeviceItem>();
            this.tRA_SetProdSt = new HashSet<tRA_SetProdSt>();
            // tRA_SetProdSt and tRA_SetProdSt1 are separate sets of the same type, matching the
            // two tRA_SetItem references held on tRA_SetProdSt.
            this.tRA_SetProdSt1 = new HashSet<tRA_SetProdSt>();
            this.tRA_Stock = new HashSet<tRA_Stock>();
            this.tRA_SetRSItemData = new HashSet<tRA_SetRSItemData>();
            this.tRA_InventoryItem = new HashSet<tRA_InventoryItem>();
            this.tRA_SetAssPack = new HashSet<tRA_SetAssPack>();
        }
    
        /// <summary>
        /// product_id is the integer that tRA_Stock, tRA_SetProdSt and tRA_SetRSItemData store in
        /// their own product_id, while product_uid is a separate string.
        /// </summary>
        public int product_id { get; set; }
        public string product_uid { get; set; }
        public int site_id { get; set; }
        /// <summary>
        /// measure_id, tax_group_id and product_category_id are non-nullable ints, so every item
        /// carries a value for each of them, while picture_id and setItemType_id may be null.
        /// </summary>
        public int measure_id { get; set; }
        public int tax_group_id { get; set; }
        public int product_category_id { get; set; }
        public Nullable<int> picture_id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// price, price_fee and price_with_tax are independent float properties, and nothing in
        /// this class keeps price_with_tax in step with price or the tax group.
        /// </summary>
        public float price { get; set; }
        public float price_fee { get; set; }
        public float price_with_tax { get; set; }
        public Nullable<float> price_commission { get; set; }
        public Nullable<float> min_stock { get; set; }
        /// <summary>
        /// The is_ flags are strings rather than bool, so this class does not limit their values.
        /// </summary>
        public string is_track_warehouse { get; set; }
        public string is_whole { get; set; }
        public string is_composite { get; set; }
        public string is_for_sale { get; set; }
        public string upc_code { get; set; }
        public System.DateTime version_uts { get; set; }
        public string code { get; set; }
        public string is_active { get; set; }
        public float default_quantity { get; set; }
        public string is_scale { get; set; }
        public Nullable<int> setItemType_id { get; set; }
        public Nullable<decimal> anPrice { get; set; }
        public Nullable<System.DateTime> system_version_uts { get; set; }
        public Nullable<int> sort { get; set; }
        public string sync_status { get; set; }
        public Nullable<System.DateTime> sync_status_changed_uts { get; set; }
        public Nullable<decimal> weight_neto { get; set; }
        public Nullable<decimal> weight_bruto { get; set; }
        public string report_arso { get; set; }
    
        public virtual tRA_ComPicture tRA_ComPicture { get; set; }
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_MoveItem> tRA_MoveItem { get; set; }
        public virtual ICollection<tRA_OrderItem> tRA_OrderItem { get; set; }
        public virtual ICollection<tRA_SetDeviceItem> tRA_SetDeviceItem { get; set; }
        public virtual tRA_SetUM tRA_SetUM { get; set; }
        public virtual tRA_SetTaxGroup tRA_SetTaxGroup { get; set; }
        public virtual tRA_SetItemCateg tRA_SetItemCateg { get; set; }
        public virtual tRA_SetItemType tRA_SetItemType { get; set; }
        public virtual ICollection<tRA_SetProdSt> tRA_SetProdSt { get; set; }
        public virtual ICollection<tRA_SetProdSt> tRA_SetProdSt1 { get; set; }
        public virtual ICollection<tRA_Stock> tRA_Stock { get; set; }
        public virtual ICollection<tRA_SetRSItemData> tRA_SetRSItemData { get; set; }
        public virtual ICollection<tRA_InventoryItem> tRA_InventoryItem { get; set; }
        public virtual ICollection<tRA_SetAssPack> tRA_SetAssPack { get; set; }
    }
}
