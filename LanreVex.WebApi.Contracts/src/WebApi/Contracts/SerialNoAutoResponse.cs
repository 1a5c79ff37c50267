/*
 * Response with an integer status, a decimal quantity and a serial string.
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
