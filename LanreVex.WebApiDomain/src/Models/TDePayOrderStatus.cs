/*
 * Pairs a status code with its name and an optional number; it has no behaviour.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class TDePayOrderStatus
    {
        public string AcStatus { get; set; } = null!;
        public string AcName { get; set; } = null!;
        public int? AnNo { get; set; } = null!;
    }
}
