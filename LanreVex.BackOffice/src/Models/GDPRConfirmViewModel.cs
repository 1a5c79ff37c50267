/*
 * Carries two strings, a domain name and a user name, for a GDPR confirmation.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class GDPRConfirmViewModel
    {
        public string GDPRDomainName { get; set; }
        public string GDPRUsername { get; set; }
    }
}
