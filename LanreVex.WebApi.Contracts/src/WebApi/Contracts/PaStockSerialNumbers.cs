/*
 * Stock row for one serial number of an item in a warehouse: identifiers and names as strings,
 * stock as a decimal.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaStockSerialNumbers
    {
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        public string AcWarehouse { get; set; }
        public string AcSerialNo { get; set; }
        public decimal AnStock { get; set; }
        public string AcUM { get; set; }
        public string AcSetOfItem { get; set; }
        public string AcType { get; set; }
    }
}
