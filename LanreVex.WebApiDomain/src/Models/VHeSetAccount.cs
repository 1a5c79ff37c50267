/*
 * Four camel-cased string properties describing one account row, with no keys or attributes
 * declared here.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSetAccount
    {
        public string acAcct { get; set; }
        public string acName { get; set; }
        public string acSubjAcct { get; set; }
        public string acPermitPost { get; set; }
    }
}
