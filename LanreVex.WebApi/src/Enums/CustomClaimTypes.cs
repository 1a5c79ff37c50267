/*
 * Claim type names under which the signed-in user's session values are stored. UserClaimsHelper
 * reads several of them back with FindFirstValue, so a claim must be issued under exactly the same
 * string to be found.
 */
namespace LanreVex.WebApi.Enums
{
    public class CustomClaimTypes
    {
        public const string Domain = "PantheonWebApiClaim/Domain";
        public const string DatabaseUsername = "PantheonWebApiClaim/DatabaseUsername";
        public const string DatabasePassword = "PantheonWebApiClaim/DatabasePassword";
        public const string UserId = "PantheonWebApiClaim/UserId";
        public const string AcSubject = "PantheonWebApiClaim/AcSubject";
        public const string Permission = "PantheonWebApiClaim/Permission";
        public const string DatabaseUserId = "PantheonWebApiClaim/DatabaseUserId";
        public const string Localization = "PantheonWebApiClaim/Localization";
        public const string PrimCurrency = "PantheonWebApiClaim/PrimCurrency";
        /// <summary>
        /// Member name and value differ here: IsPaWeb is stored under the "PaWeb" suffix.
        /// </summary>
        public const string IsPaWeb = "PantheonWebApiClaim/PaWeb";
        public const string IsDemo = "PantheonWebApiClaim/IsDemo";
        public const string IsInServerFiscalization = "PantheonWebApiClaim/IsInServerFiscalization";
        public const string DbModeCheck = "PantheonWebApiClaim/DbModeCheck";
    }

}
