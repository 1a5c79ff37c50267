/*
 * Represents one flattened tree row under an order. Callers rebuild the hierarchy by matching one
 * row's AnParentQid to another row's AnQid, and AnNo and AnSubNo give its position.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class OrderPrStTree
    {
        public int AnNo { get; set; }
        public int AnSubNo { get; set; }
        public int AnQid { get; set; }
        public int AnParentQid { get; set; }
        /// <summary>
        /// AcKey, AcIdent and AcIdentChild are non-nullable strings but hold null until assigned.
        /// </summary>
        public string AcKey { get; set; }
        public string AcIdent { get; set; }
        public string AcIdentChild { get; set; }
        public string? AcName { get; set; }
        public string? AcType { get; set; }
        public string? AcActive { get; set; }
        public string? AcDescr { get; set; }
        public string? AcOrder { get; set; }
        public double? AnQty { get; set; }
    }
}
