/*
 * Builds an identity that also serves as its own principal. The constructor hands every claim to
 * ClaimsIdentity, then copies selected "BoClaim/" claims into typed properties. Identity returns
 * the same object, and IsInRole checks the stored role claims.
 */
using System.Collections.Generic;
using System.Security.Claims;
using System.Security.Principal;
using System.Linq;

namespace LanreVex.BackOffice.Helpers.Security
{
    public class CustomClaimsPrincipal : ClaimsIdentity, ICustomPrincipal
    {
        #region ApplicationUser

        public int UserId { get; set; }
        public string UserName { get; set; }

        #endregion // ApplicationUser



        #region IClaimsUserContext

        public bool IsAdmin { get; set; }

        public int MasterSiteId { get; set; }

        public string Localization { get; set; }

        public string DomainName { get; set; }

        public string CountryCode { get; set; }

        #endregion // IClaimsUserContext

        /// <summary>
        /// For each property, the first claim with a matching type wins. A missing claim leaves 0,
        /// false or null. A claim that is present but not numeric or boolean makes int.Parse or
        /// bool.Parse throw, and the constructor then fails.
        /// </summary>
        public CustomClaimsPrincipal(IEnumerable<Claim> claims, string authenticationType, bool isAdmin)
            : base(claims, authenticationType)
        {
            var userIdClaim = claims.FirstOrDefault(claim => claim.Type == "BoClaim/UserId");
            // For example, a claim value of "42" gives UserId 42, and no claim gives 0.
            UserId = (userIdClaim != null ? int.Parse(userIdClaim.Value) : 0);

            var userNameClaim = claims.FirstOrDefault(claim => claim.Type == "BoClaim/Username");
            UserName = (userNameClaim != null ? userNameClaim.Value : null);

            var isAdminClaim = claims.FirstOrDefault(claim => claim.Type == "BoClaim/IsAdmin");
            // bool.Parse ignores case, so "True" and "false" both parse, while "1" throws.
            IsAdmin = (isAdminClaim != null ? bool.Parse(isAdminClaim.Value) : false);

            var masterSiteIdClaim = claims.FirstOrDefault(claim => claim.Type == "BoClaim/MasterSiteId");
            MasterSiteId = (masterSiteIdClaim != null ? int.Parse(masterSiteIdClaim.Value) : 0);

            var localizationClaim = claims.FirstOrDefault(claim => claim.Type == "BoClaim/Localization");
            Localization = (localizationClaim != null ? localizationClaim.Value : null);

            var domainNameClaim = claims.FirstOrDefault(claim => claim.Type == "BoClaim/DomainName");
            DomainName = (domainNameClaim != null ? domainNameClaim.Value : null);

            var countryCodeClaim = claims.FirstOrDefault(claim => claim.Type == "BoClaim/CountryCode");
            CountryCode = (countryCodeClaim != null ? countryCodeClaim.Value : null);
        }

        public IIdentity Identity
        {
            get { return this; }
        }

        public bool IsInRole(string role)
        {
            // A role counts only if a claim of this identity's role claim type carries exactly
            // that value.
            return HasClaim(RoleClaimType, role);
        }
    }
}
