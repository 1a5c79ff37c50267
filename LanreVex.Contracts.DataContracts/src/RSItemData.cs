/*
 * Links a product uid to an integer plu under the record's own uid.
 */
namespace LanreVex.Contracts.DataContracts {
    public class RSItemData {
        public string rs_item_data_uid { get; set; }
        public string product_uid { get; set; }
        public int plu { get; set; }
    }
}
