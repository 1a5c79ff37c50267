/*
 * Carries one nullable decimal, so a missing value stays null.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class DecimalResult
    {
        public decimal? DecimalValue {  get; set; }
    }
}
