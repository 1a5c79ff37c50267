/*
 * Minimal product row with a numeric id, a name and a code.
 */
namespace LanreVex.Contracts.DataContracts {
    public class ProductGridItemData {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
