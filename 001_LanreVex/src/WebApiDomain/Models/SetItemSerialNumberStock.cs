/*
 * Non-null decimal AnStock for one AcIdent, AcWarehouse and AcSerialNo combination, with name,
 * unit, AcSetOfItem and AcType texts.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SetItemSerialNumberStock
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
