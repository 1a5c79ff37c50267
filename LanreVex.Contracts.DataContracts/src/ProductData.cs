/*
 * Product record with snake_case names: uids for tax group, category, unit, picture and set item
 * type, a list of product parts, stock and quantity defaults, several prices, and bool flags.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts {
    public class ProductData {
        public String product_uid { get; set; }
        public String name { get; set; }
        public String code { get; set; }
        public String tax_group_uid { get; set; }
        public String upc_code { get; set; }
        public String product_category_uid { get; set; }
        /// <summary>
        /// Starts null, so readers must handle a product that has no parts list.
        /// </summary>
        public List<ProductPartData> product_parts { get; set; }
        public String measure_uid { get; set; }
        public String picture_uid { get; set; }
        public String setItemType_uid { get; set; }
        public decimal min_stock { get; set; }
        public decimal default_quantity { get; set; }
        /// <summary>
        /// The prices are separate stored decimals; price_with_tax is not derived from price here,
        /// and each defaults to 0.
        /// </summary>
        public decimal price { get; set; }
        public decimal price_commission { get; set; }
        public decimal price_with_tax { get; set; }
        public decimal price_fee { get; set; }
        public Boolean is_scale { get; set; }
        public Boolean is_track_warehouse { get; set; }
        public Boolean is_whole { get; set; }
        public Boolean is_active { get; set; }
        public Boolean is_for_sale { get; set; }
        public Boolean is_composite { get; set; }
        public Boolean is_visible { get; set; }
    }
}
