/*
 * Groups three string settings: a connection check, a fiscal server and a PIN URL.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class LPFRConnectionData
    {
        public string CheckConnection { get; set; }
        public string FiscalServer { get; set; }
        public string PinUrl { get; set; }
    }
}
