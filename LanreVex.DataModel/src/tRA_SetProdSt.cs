/*
 * Links an item by product_id to a child item by child_product_id, with a float quantity in a
 * given measure, holding two tRA_SetItem references, tRA_SetItem and tRA_SetItem1.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    public class tRA_SetProdSt    {
        public int product_part_id { get; set; }
        public int product_id { get; set; }
        public int child_product_id { get; set; }
        public int measure_id { get; set; }
        public float quantity { get; set; }

        public virtual tRA_SetUM tRA_SetUM { get; set; }
        public virtual tRA_SetItem tRA_SetItem { get; set; }
        public virtual tRA_SetItem tRA_SetItem1 { get; set; }
    }
}
