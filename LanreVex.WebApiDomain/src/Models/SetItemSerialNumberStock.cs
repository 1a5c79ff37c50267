/*
 * Reports the stock held under one item serial number in a warehouse. AnStock is a non-nullable
 * decimal, so a missing value reads as 0.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SetItemSerialNumberStock
    {
        public string? AcIdent { get; set; }
        public string? AcName { get; set; }
        public string? AcWarehouse { get; set; }
        public string? AcSerialNo { get; set; }
        public decimal AnStock { get; set; }
        public string? AcUM { get; set; }
        public string? AcSetOfItem { get; set; }
        public string? AcType { get; set; }
    }
}
