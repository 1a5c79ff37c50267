using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Security.UserAuth
{
    /// <summary>
    /// Per-user authorization data kept in IUserAuthCache under a "domain-userId" key; SeltatixAuthorize
    /// only checks that an entry exists.
    /// </summary>
    public partial class UserAuth
    {
        public string ManufacturingType { get; set; }
        public CurrentUserEmployee Employee { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsFirstUser { get; set; }
        public string LanguageId { get; set; }
        public bool IsInServerFiscalization { get; set; }
        public Code DatabaseLocaleCode { get; set; }
        public bool IsDemo { get; set; }
        public List<UserLicence> Licences { get; set; }
    }
}
