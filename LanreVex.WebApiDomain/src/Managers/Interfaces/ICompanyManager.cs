/*
 * Declares reading and updating the current company setting (THeSetSubj), changing and reverting
 * company tax, and storing a Google API key and an auto logoff value.
 */
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICompanyManager
    {
        THeSetSubj GetCurrentlySetCompany();
        THeSetSubj Update(THeSetSubj companySetting, Code localization);
        ItemChangeTaxResult ChangeCompanyTax();
        ItemChangeTaxResult RevertCompanyTax();
        void SetGoogleApiKey(string googleApiKey);
        /// <summary>
        /// The result is nullable, so callers must handle an unset value.
        /// </summary>
        int? GetAutoLogoffValue();
        void SetAutoLogoffValue(int autoLogoffValue);
        ItemChangeTaxResult ChangeCompanyTax(bool backup);
    }
}
