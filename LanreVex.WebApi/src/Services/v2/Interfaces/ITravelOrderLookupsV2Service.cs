/*
 * Declares lookups used for travel order payments: purpose codes, bank accounts, reference
 * templates and default accounts. Several take an optional travelOrderAcKey defaulting to null.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2.Lookups;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderLookupsV2Service
    {
        List<UPNPurposeCodeLookupItem> GetUPNPurposeCodes(string travelOrderAcKey = null);

        List<SubjectBankAccountLookupItem> GetSubjectBankAccounts(string acSubject, List<string> acTypes);

        List<PaymentReferenceTemplateLookupItem> GetPaymentReferenceTemplates();

        /// <summary>
        /// anNo and travelOrderAcKey are optional and default to null.
        /// </summary>
        List<BankAccountLookupItem> GetBankAccounts(string worker, string acType, int? anNo = null, string travelOrderAcKey = null);

        BankAccountLookupItem GetDefaultBankAccountForTravelOrder(string travelOrderAcKey, string acType);

        /// <summary>
        /// Returns a nullable account number, so callers must handle null.
        /// </summary>
        int? GetDefaultWorkerBankAccountNo(string worker);

        int? GetDefaultCompanyBankAccountNo(string acSubject, List<string> acTypes);

        /// <summary>
        /// Returns void, so its result can be seen only by reading the travel order's accounts
        /// again.
        /// </summary>
        void SetDefaultBankAccountsForTravelOrder(string acKey, string acSubject);
    }
}
