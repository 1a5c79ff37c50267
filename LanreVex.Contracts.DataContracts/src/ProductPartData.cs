/*
 * One component of a product: the product and child product uids, the measure uid and the child
 * quantity as a decimal.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class ProductPartData
    {
        public string product_uid { get; set; }
        public string child_product_uid { get; set; }
        public string measure_uid { get; set; }
        public decimal quantity { get; set; }
    }
}
