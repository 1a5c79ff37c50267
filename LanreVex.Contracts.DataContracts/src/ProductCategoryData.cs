/*
 * Product category record in snake_case, with uid, code, name and a visibility flag, and no
 * attributes renaming the keys.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class ProductCategoryData
    {
        public string product_category_uid { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public bool is_visible { get; set; }
    }
}
