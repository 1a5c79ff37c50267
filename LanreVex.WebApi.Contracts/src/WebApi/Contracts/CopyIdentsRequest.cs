/*
 * Plain holder of three strings: a key, a subject and a currency.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class CopyIdentsRequest
    {
        public string AcKey { get; set; }

        public string Subject { get; set; }

        public string Currency { get; set; }
    }
}
