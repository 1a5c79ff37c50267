/*
 * Request body that carries one licence identifier as a string.
 */
using System.Web;

namespace LanreVex.Contracts.v2
{
    public class SetLicenceReq
    {
        public string LicenceId { get; set; }
    }
}
