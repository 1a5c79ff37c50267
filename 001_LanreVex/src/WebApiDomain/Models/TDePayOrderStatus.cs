/*
 * Maps a status code to a name, with a nullable number alongside.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class TDePayOrderStatus
    {
        public string AcStatus { get; set; }
        public string AcName { get; set; }
        public int? AnNo { get; set; }
    }
}
