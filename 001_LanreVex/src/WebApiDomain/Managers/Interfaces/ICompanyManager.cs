using LanreVex.WebApiDomain.Models;
using SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Settings of the currently set company.
    /// </summary>
    public interface ICompanyManager
    {
        /// <summary>
        /// Gets currently set company
        /// </summary>
        /// <returns></returns>
        THeSetSubj GetCurrentlySetCompany();


        /// <summary>
        /// Updates THeSetSubj
        /// </summary>
        /// <param name="companySetting"></param>
        THeSetSubj Update(THeSetSubj companySetting, Code localization);

        /// <summary>
        /// Changes default VAT to LAW_ALTERNATE_TAX rate in company unit based on switch date configured in sysparam (THeSetSubj.DatKKneNa)
        ///  if switch date is not set - rate will be updated when company data is saved via website with actual date (new switch date as current date)
        /// </summary>
        ItemChangeTaxResult ChangeCompanyTax();

        /// <summary>
        /// Changes add VAT to NORMAL_TAX rate in company unit based on switch date configured in sysparam (THeSetSubj.DatKKneNa)
        ///  if switch date is not set - rate will be updated when company data is saved via website with actual date (new switch date as current date)
        /// </summary>
        ItemChangeTaxResult RevertCompanyTax();


        /// <summary>
        /// Sync google api key with License server
        /// </summary>
        void SetGoogleApiKey(string googleApiKey);

    }
}
