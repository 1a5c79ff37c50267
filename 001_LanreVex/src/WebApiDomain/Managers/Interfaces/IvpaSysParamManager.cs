/*
 * Declares system parameter access: reading parameters, storing and reading the logo as raw bytes,
 * switching the company, setting default fiscal values for a user, reading the company bank and
 * currency, and reading or updating RS fiscal settings, optionally per document type.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje parametrima
	/// </summary>
	public interface IVpaSysParamManager
	{
		/// <summary>
		/// Vraća parametar po ključu
		/// </summary>
		VpaSysParam GetParams();

		void SetLogo(byte[] logo);

		byte[] GetLogo();

		void ChangeOurCompany(string companyId);

		void SetDefaultFiscalValues(string defaultFiscalUrl, string defaultReportingPath, string domain, int userId);

		string GetCompanyBank();

		string GetCurrency();

		THeFiskSettingsRs GetRsParams();

		THeFiskSettingsRs GetRsParamsByDocType(string docType);

		void UpdateRsParams(THeFiskSettingsRs fiskSettings);
	}
}
