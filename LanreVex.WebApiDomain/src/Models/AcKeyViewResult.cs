/*
 * Pairs an AcKey with its AcKeyView string in one result.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class AcKeyViewResult
    {
        public string AcKey {  get; set; }
        public string AcKeyView { get; set; }
    }
}
