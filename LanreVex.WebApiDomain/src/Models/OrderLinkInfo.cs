/*
 * Holds an order's int QId and key, plus a pack quantity and AcConfrm.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class OrderLinkInfo
    {
        public int OrderQId { get; set; }
        public string? OrderKey { get; set; }
        public decimal AnPackQty { get; set; }
        public string? AcConfrm { get; set; }
    }
}
