/*
 * Sets the database and default localizations on a login candidate and compares the configured
 * database localization with a country code, all through the Localization parsing helpers.
 */
using LanreVex.WebApi.Contracts.v2;
using SELTATIX.Contracts;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApi.Services.Implementations.v2.AuthLoginV2
{
    /// <summary>
    /// Handles database localization and locale-specific operations.
    /// </summary>
    public class AuthLoginLocalizationHandler
    {
        private readonly AppSettings _appSettings;

        public AuthLoginLocalizationHandler(AppSettings appSettings)
        {
            _appSettings = appSettings;
        }

        public void SetDatabaseLocalization(AuthSysParams sysParams, AuthUserCandidate candidate)
        {
            // Only a null AcIsocode falls back to HR; an empty or unknown code still goes to
            // Localization.Parse. The result is stored as the enum's int value.
            var parseResult = sysParams.AcIsocode != null 
                ? Localization.Parse(sysParams.AcIsocode) 
                : Localization.Code.HR;
            candidate.DatabaseLocalization = (int)parseResult;
        }

        public void SetDefaultLocalization(AuthUserCandidate candidate)
        {
            // When TryParse fails, parseResult keeps the enum's default value, and that value's
            // name is still written to the candidate.
            Localization.TryParse(
                LanreVex_Data.Localizations.Localizer.Loc.GetTranslation(
                    "CountryCode", 
                    Lang.Parse(_appSettings.DefaultLanguage)), 
                out Localization.Code parseResult);
            candidate.Localization = parseResult.ToString();
        }
        
        public bool CheckIsDatabaseInApiLocalization(string countryCode)
        {
            // A failed parse of the configured value leaves the enum's default value for the
            // comparison.
            Localization.TryParse(_appSettings.SiteConfig.DatabaseLocalization, out Localization.Code parseResult);
            return parseResult == Localization.Parse(countryCode);
        }
    }
}
