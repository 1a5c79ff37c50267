/*
 * Wraps a single integer PackageId, which reads as 0 when unset.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class PHeCallResult
    {
        public int PackageId { get; set; }
    }
}
