/*
 * Carries a single integer PackageId, which is 0 until set.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class PHeCallResult
    {
        public int PackageId { get; set; }
    }
}
