/*
 * A flat row of an order part structure tree. It carries AnQid and AnParentQid alongside the
 * idents, name, type, active flag, description, order and an optional quantity.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaOrderPrStTree
    {
        public int AnNo { get; set; }
        public int AnSubNo { get; set; }
        public int AnQid { get; set; }
        public int AnParentQid { get; set; }
        public string AcKey { get; set; }
        public string AcIdent { get; set; }
        public string AcIdentChild { get; set; }
        public string AcName { get; set; }
        public string AcType { get; set; }
        public string AcActive { get; set; }
        public string AcDescr { get; set; }
        public string AcOrder { get; set; }
        public double? AnQty { get; set; }
    }
}
