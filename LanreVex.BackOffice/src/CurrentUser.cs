using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Security.Claims;
using System.Threading;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using SELTATIX.Contracts.Enums;

namespace LanreVex.BackOffice
{
    /// <summary>
    /// Class for user's login claims.
    /// </summary>
    public static class CurrentUser
    {
        /// <summary>
        /// Check if current user has any of the passed permissions.
        /// </summary>
        /// <param name="permissions">Permissions to check.</param>
        /// <returns>true if the user has any of the passed permissions</returns>
        public static bool HasAnyPermission(IEnumerable<string> permissions)
        {
            // Matches against role claims only. An empty list returns false, and a null list
            // throws.
            return permissions.Any(s => (Thread.CurrentPrincipal.Identity as ClaimsIdentity).HasClaim(ClaimTypes.Role, s));
        }

        /// <summary>
        /// Current database user ID.
        /// </summary>
        public static int Id 
        { 
            get
            {
                // The first claim of this type wins, so any later duplicates are ignored. A
                // missing claim yields 0, while a value that is present but not numeric makes
                // int.Parse throw FormatException.
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/UserId");
                return userClaim == null ? 0 : int.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Current user Q ID
        /// </summary>
        public static int QId
        {
            get
            {
                // Reads the "BoClaim/UserUid" claim, not "BoClaim/UserId". A missing claim yields
                // 0, and a non-numeric value throws.
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/UserUid");
                return userClaim == null ? 0 : int.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Returns whether the current user is the company administrator.
        /// </summary>
        public static bool IsAdmin
        {
            get
            {
                var isAdmin = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/IsAdmin");
                // A missing claim means false. A value other than "True" or "False"
                // (case-insensitive) makes bool.Parse throw.
                return isAdmin != null && bool.Parse(isAdmin.Value);
            }
        }

        /// <summary>
        /// Current database master site ID.
        /// </summary>
        public static int MasterSiteId
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/MasterSiteId");
                // A missing claim yields 0. That is the same value a claim of "0" gives, so
                // callers cannot tell the two cases apart.
                return userClaim == null ? 0 : int.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Current database localization code.
        /// </summary>
        public static Localization.Code Localization
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/Localization");
                // Falls back to SI when the claim is missing, so IsLocSI is true for a user
                // without this claim.
                return userClaim == null ? SELTATIX.Contracts.Enums.Localization.Code.SI : SELTATIX.Contracts.Enums.Localization.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Current database localization internationalization string.
        /// </summary>
        public static string Localizationi18n
        {
            get
            {
                var locI18NClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/localizationi18n");
                // Unlike Localization, there is no fallback here. A missing claim throws on every
                // read.
                if (locI18NClaim == null) 
                    throw new Exception("LocalizationI18n not set.");

                return locI18NClaim.Value;
            }
        }

        /// <summary>
        /// Current database default user language string.
        /// </summary>
        public static string DefaultLanguage
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/DefaultLanguage");
                // A missing claim throws instead of returning null.
                if (userClaim == null)
                    throw new Exception("DefaultLanguage not set.");

                return userClaim.Value;
            }
        }

        /// <summary>
        /// Current database localization date string.
        /// </summary>
        public static string LocalizationDate
        {
            get
            {
                var locI18NClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/localizationDate");
                // A missing claim throws. The variable name comes from Localizationi18n, but this
                // reads "BoClaim/localizationDate".
                if (locI18NClaim == null)
                    throw new Exception("LocalizationDate not set.");

                return locI18NClaim.Value;
            }
        }

        /// <summary>
        /// Current database localization code.
        /// </summary>
        public static Localization.Code DatabaseLocalization
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/DatabaseLocalization");
                // There is no default, unlike Localization, which falls back to SI. Callers need
                // the claim to be present.
                if (userClaim == null)
                    throw new Exception("DatabaseLocalization not set.");

                return SELTATIX.Contracts.Enums.Localization.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Currently logged user's domain name.
        /// </summary>
        public static string DomainName
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/DomainName");
                // A missing claim returns null, and the same holds for the other string claims
                // below.
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// The build version the database of the logged user.
        /// </summary>
        public static string DbBuildVersion
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/DbBuildVersion");
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// The country code of the logged user's parent entity.
        /// </summary>
        public static string CountryCode
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/CountryCode");
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// The taxNumber of the logged user's parent entity.
        /// </summary>
        public static string CompanyTaxNumber
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/CompanyTaxNumber");
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// The name of the logged user's parent entity.
        /// </summary>
        public static string CompanyName
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/CompanyName");
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// Returns whether the current user has a module enabled.
        /// </summary>
        public static bool HasModule(string module)
        {
            // Matches on both the claim type and the exact value, so the module name has to match
            // the claim value as stored.
            return (Thread.CurrentPrincipal.Identity as ClaimsIdentity).HasClaim("BoClaim/Module", module);
        }

        /// <summary>
        /// Returns the API token for the current user.
        /// </summary>
        public static string PantheonWebApiToken
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/PantheonWebApiToken");
                // Returns null when the claim is missing. The validators pass this value straight
                // to the API clients.
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// Returns the full name of the logged in user.
        /// </summary>
        public static string FullName
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/FullName");

                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// Returns the username of the logged in user.
        /// </summary>
        public static string UserName
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/Username");

                return userClaim == null ? null : userClaim.Value;
            }

        }

        /// <summary>
        /// Returns if the user's company is enabled for value added tax.
        /// </summary>
        public static bool IsVATObligee 
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/IsVATObligee");
                return userClaim != null && bool.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Returns if the user's company is connected to PaWeb.
        /// </summary>
        public static bool IsPaWeb 
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/PaWeb");
                // Only a claim that parses as true enables this. A missing claim means false.
                return userClaim != null && bool.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Returns the year position in the document key.
        /// </summary>
        public static int DocKeyLenYear
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/DocKeyLenYear");
                // A missing claim defaults to 2.
                return userClaim == null ? 2 : int.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Returns the document type position in the document key.
        /// </summary>
        public static int DocKeyLenDocType
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/DocKeyLenDocType");
                // A missing claim defaults to 4.
                return userClaim == null ? 4 : int.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Returns the counter position in the document key.
        /// </summary>
        public static int DocKeyLenNumber
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/DocKeyLenNumber");
                // A missing claim defaults to 7.
                return userClaim == null ? 7 : int.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Indicate that the database is set in demo mode.
        /// </summary>
        public static bool IsDemo
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/IsDemo");
                return userClaim != null && bool.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Indicate that the user in the master site.
        /// </summary>
        public static bool IsHost
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/IsHost");
                return userClaim != null && bool.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Indicate that the user is running an automated test.
        /// </summary>
        public static bool IsAutoTest
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/IsAutoTest");
                return userClaim != null && bool.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Indicate that the system is in server fiscalization mode.
        /// </summary>
        public static bool IsInServerFiscalization
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                    claim => claim.Type == "BoClaim/IsInServerFiscalization");
                return userClaim != null && bool.Parse(userClaim.Value);
            }
        }

        /// <summary>
        /// Indicate the type of the company - client (retail) | factory (wholesale).
        /// </summary>
        public static string ManufacturingType
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                   claim => claim.Type == "BoClaim/ManufacturingType");
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// The paas IP used to construct the full EFI URL.
        /// </summary>
        public static string PaasIP
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/PaasIP");
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// The paas version used to construct the full EFI URL.
        /// </summary>
        public static string PaasVersion
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/PaasVersion");
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// The paas localization used to construct the full EFI URL.
        /// </summary>
        public static string PaasLocalization
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/PaasLocalization");
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// The encrypted string used to construct the full EFI URL.
        /// </summary>
        public static string Enc
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/Enc");
                return userClaim == null ? null : userClaim.Value;
            }
        }

        /// <summary>
        /// User's license type.
        /// </summary>
        /// <returns>User's license type.</returns>
        public static LicenseType LicenseType()
        {
            // The claim must name a LicenseType member. Enum.TryParse also accepts numeric
            // strings, even ones that match no defined member.
            var licenseClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).FindFirst(c => c.Type == "BoClaim/LicenseType");
            if (licenseClaim != null && Enum.TryParse(licenseClaim.Value, out LicenseType licenseType))
            {
                return licenseType;
            }

            // A missing or unparsable claim throws AuthenticationException rather than returning a
            // default.
            throw new AuthenticationException("Unsupported license type");
        }

        /// <summary>
        /// Name of the POA tenant database associated with the user.
        /// </summary>
        /// <returns>Name of the POA tenant database</returns>
        public static string POAApplicationName
        {
            get
            {
                var POAApplicationName = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                claim => claim.Type == "BoClaim/POAApplicationName");
                return POAApplicationName == null ? null : POAApplicationName.Value;
            }
        }
        
        /// <summary>
        /// Indicates whether sql trace is set to active.
        /// </summary>
        /// <returns>Is SQL trace is set to active.</returns>
        public static bool IsSqlTraceActive 
        {
            get
            {
                var userClaim = (Thread.CurrentPrincipal.Identity as ClaimsIdentity).Claims.FirstOrDefault(
                   claim => claim.Type == "BoClaim/SqlTrace");
                // Any non-empty value, including "false", counts as active.
                return userClaim == null ? false : !string.IsNullOrEmpty(userClaim.Value);
            }
        }

        /// <summary>
        /// Returns whether the logged user has localization code RS.
        /// </summary>
        /// <returns>true if the localization is set to Serbia</returns>
        public static bool IsLocRS
        {
            // Every IsLoc check reads Localization, so a missing claim counts as SI.
            get { return Localization == SELTATIX.Contracts.Enums.Localization.Code.RS; }
        }

        /// <summary>
        /// Returns whether the logged user has localization code BA.
        /// </summary>
        /// <returns>true if the localization is set to Bosnia</returns>
        public static bool IsLocBA
        {
            get { return Localization == SELTATIX.Contracts.Enums.Localization.Code.BA; }
        }

        /// <summary>
        /// Returns whether the logged user has localization code ME.
        /// </summary>
        /// <returns>true if the localization is set to Montenegro</returns>
        public static bool IsLocME
        {
            get { return Localization == SELTATIX.Contracts.Enums.Localization.Code.ME; }
        }

        /// <summary>
        /// Returns whether the logged user has localization code MK.
        /// </summary>
        /// <returns>true if the localization is set to Macedonia</returns>
        public static bool IsLocMK
        {
            get { return Localization == SELTATIX.Contracts.Enums.Localization.Code.MK; }
        }

        /// <summary>
        /// Returns whether the logged user has localization code HR.
        /// </summary>
        /// <returns>true if the localization is set to Croatia</returns>
        public static bool IsLocHR
        {
            get { return Localization == SELTATIX.Contracts.Enums.Localization.Code.HR; }
        }

        /// <summary>
        /// Returns whether the logged user has localization code SI.
        /// </summary>
        /// <returns>true if the localization is set to Slovenia</returns>
        public static bool IsLocSI
        {
            get { return Localization == SELTATIX.Contracts.Enums.Localization.Code.SI; }
        }
    }
}
