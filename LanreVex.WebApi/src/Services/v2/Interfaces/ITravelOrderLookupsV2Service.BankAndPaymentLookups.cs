/*
 * Serves travel order bank and payment lookups, default account numbers, and setting default
 * accounts on a travel order.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2.Lookups;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderLookupsV2Service
    {
        /// <summary>
        /// Callers may omit travelOrderAcKey, in which case null is passed.
        /// </summary>
        List<UPNPurposeCodeLookupItem> GetUPNPurposeCodes(string travelOrderAcKey = null);
        List<SubjectBankAccountLookupItem> GetSubjectBankAccounts(string acSubject, List<string> acTypes);
        List<PaymentReferenceTemplateLookupItem> GetPaymentReferenceTemplates();
        /// <summary>
        /// anNo and travelOrderAcKey default to null; worker and acType are required.
        /// </summary>
        List<BankAccountLookupItem> GetBankAccounts(string worker, string acType, int? anNo = null, string travelOrderAcKey = null);
        BankAccountLookupItem GetDefaultBankAccountForTravelOrder(string travelOrderAcKey, string acType);
        /// <summary>
        /// The nullable result allows no default account number to be reported.
        /// </summary>
        int? GetDefaultWorkerBankAccountNo(string worker);
        int? GetDefaultCompanyBankAccountNo(string acSubject, List<string> acTypes);
        /// <summary>
        /// The only write here; it takes acKey and acSubject and returns nothing.
        /// </summary>
        void SetDefaultBankAccountsForTravelOrder(string acKey, string acSubject);
    }
}
