using SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Security.UserAuth
{
    /// <summary>
    /// Per-user authorization data kept in IUserAuthCache under a "domain-userId" key; SeltatixAuthorize
    /// only checks that an entry exists.
    /// </summary>
    public class UserAuth
    {
        public int UserId { get; set; }
        public int UserQid { get; set; }
        public List<string> Granules { get; set; }
        public string Licence { get; set; }
        public UserPersonSetting PersonSettings { get; set; }
        public List<DocTypeSecurityModel> DocTypePermissions { get; set; }
        public string ManufacturingType { get; set; }
        public CurrentUserEmployee Employee { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsFirstUser { get; set; }
        public string LanguageId { get; set; }
        public bool IsInServerFiscalization { get; set; }
        public Code DatabaseLocaleCode { get; set; }
        public bool IsDemo { get; set; }
        public List<UserLicence> Licences { get; set; }
        /// <summary>
        /// Null when no Employee is set.
        /// </summary>
        public string? WorkerCode => Employee?.WorkerCode;
    }
}
