/*
 * Holds the two strings AcLOS and AcBeneLOS as one result.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class LOSCalculation
    {
        public string AcLOS { get; set; }
        public string AcBeneLOS { get; set; }
    }
}
