/*
 * Holds the connection-check, fiscal-server and PIN addresses for LPFR, and whether LPFR is
 * enabled.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class LPFRConnectionData
    {
        public string CheckConnection {  get; set; }
        public string FiscalServer {  get; set; }
        public string PinUrl { get; set; }
        public bool IsLPFREnabled { get; set; }
    }
}
