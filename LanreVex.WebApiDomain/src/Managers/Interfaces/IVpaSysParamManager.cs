/*
 * Covers VpaSysParam rows and THeFiskSettingsRs records: setting, reading and deleting logo bytes;
 * changing the company; saving default fiscal values with a userId; reading bank and currency
 * strings; and reading or updating RS settings.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVpaSysParamManager
{
    IQueryable<VpaSysParam> Get();
    void SetLogo(byte[] logo);
    byte[] GetLogo();
    void DeleteLogo();
    void ChangeOurCompany(string companyId);
    void SetDefaultFiscalValues(string defaultFiscalUrl, string defaultReportingPath, string domain, int userId);
    string GetCompanyBank();
    string GetCurrency();

    /// <summary>
    /// RS settings can be read as a query, as one record, or as one record per document type.
    /// </summary>
    IQueryable<THeFiskSettingsRs> GetRs();
    THeFiskSettingsRs GetRsParams();
    THeFiskSettingsRs GetRsParamsByDocType(string docType);

    void UpdateRsParams(THeFiskSettingsRs fiskSettings);
}
