/*
 * Holds a key string with a status and an error text, with no logic.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class AcKeyResponseModel
    {
        public string AcKey { get; set; }

        public string Status { get; set; }

        public string Error { get; set; }
    }
}
