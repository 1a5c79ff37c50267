/*
 * Pairs a THeMove with a copy number and an optional copy date.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class MovesChronologicallyByCopies
    {
        public THeMove? TheMove { get; set; }
        public int CopyNumber { get; set; }
        public DateTime? CopyDate { get; set; }
    }
}
