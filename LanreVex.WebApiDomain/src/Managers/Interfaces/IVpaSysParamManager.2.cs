using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// System parameters, logo, fiscal settings and the company bank.
    /// </summary>
    public interface IVpaSysParamManager
    {
        /// <summary>
        /// Deferred query over system parameters.
        /// </summary>
        IQueryable<VpaSysParam> Get();

        /// <summary>
        /// Stores the raw logo bytes.
        /// </summary>
        void SetLogo(byte[] logo);

        /// <summary>
        /// Returns the stored logo bytes.
        /// </summary>
        byte[] GetLogo();

        /// <summary>
        /// Removes the stored logo.
        /// </summary>
        void DeleteLogo();

        /// <summary>
        /// Switches the current company to the given id.
        /// </summary>
        void ChangeOurCompany(string companyId);

        // set fiscal values
        void SetDefaultFiscalValues(string defaultFiscalUrl, string defaultReportingPath, string domain, int userId);

        /// <summary>
        /// Returns the company bank as a string.
        /// </summary>
        string GetCompanyBank();

        /// <summary>
        /// Gets default currency
        /// </summary>
        /// <returns>Currency as string</returns>
        string GetCurrency();

        /// <summary>
        /// Gets the THeFiskSettingsRs and joins with other needed tables to get what's needed for specific operations
        /// </summary>
        /// <returns>THeFiskSettingsRs query</returns>
        IQueryable<THeFiskSettingsRs> GetRs();

        /// <summary>
        /// Gets the THeFiskSettingsRs with all the joined data, specifically for doc type RS, Robni storn
        /// </summary>
        /// <returns>THeFiskSettingsRs</returns>
        THeFiskSettingsRs? GetRsParams();

        /// <summary>
        /// Gets the THeFiskSettingsRs with all the joined data, specifically for the doc type RE
        /// </summary>
        /// <param name="docType">DocType for the THeFiskSettingsRs</param>
        /// <returns>THeFiskSettingsRs</returns>
        THeFiskSettingsRs? GetRsParamsByDocType(string docType);

        /// <summary>
        /// Writes the fiscal settings back; the Get methods above return null when no settings
        /// exist.
        /// </summary>
        void UpdateRsParams(THeFiskSettingsRs fiskSettings);
    }
}
