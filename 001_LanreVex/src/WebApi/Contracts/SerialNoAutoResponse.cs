/*
 * Response with an integer Status, a decimal KolicSN and a Serial string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SerialNoAutoResponse
    {
        public int Status { get; set; }
        public decimal KolicSN { get; set; }
        public string Serial { get; set; }
    }
}
