/*
 * Wraps a single AcKey string as one result row.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class AcKeyResult
    {
        public string AcKey {  get; set; }
    }
}
