/*
 * Holds a buyer id with latitude as a decimal and longitude as a string.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class TZeMapResult
    {
        public int Buyer { get; set; }
        public decimal Latitude { get; set; }
        public string Longitude { get; set; }
    }
}
