/*
 * Principal contract exposing the user id, admin flag, master site, localization, domain and
 * country code. It does not include UserName.
 */
using System.Web;
using System.Security.Principal;

namespace LanreVex.BackOffice.Helpers.Security
{
    public interface ICustomPrincipal : IPrincipal
    {
        int UserId { get; set; }
        bool IsAdmin { get; set; }
        int MasterSiteId { get; set; }
        string Localization { get; set; }
        string DomainName { get; set; }
        string CountryCode { get; set; }
    }
}
