/*
 * Wraps one nullable integer, MaxStevecKM, so a missing value reads as null.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class KmCounterAfter
    {
        public int? MaxStevecKM { get; set; }
    }
}
