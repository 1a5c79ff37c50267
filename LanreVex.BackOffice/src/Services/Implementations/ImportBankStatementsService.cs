/*
 * Provides the option lists and the upload call used when importing bank statements. Currencies
 * and company accounts come from API routes through the generic helper, using the token from
 * CurrentUser, and are mapped to key/name lookup items. Either list falls back to an empty list
 * when the helper returns null. Statement structures are a fixed in-memory list, and ISO SEPA
 * statement data is posted to the API, whose response is returned as is.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class ImportBankStatementsService : IImportBankStatementsService
    {
        private readonly IPantheonApiHelper _apiHelper;

        public ImportBankStatementsService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<IEnumerable<LookupItemResponse>> GetCurrencies()
        {
            var currenciesResponse = await _apiHelper.GetAsync<IEnumerable<PaCurrency>>(CurrentUser.PantheonWebApiToken, $"/v1/travel-orders/expenses/currencies");

            // The null-conditional turns a null response into null here, which the return below
            // replaces with an empty list; Key and Name both carry the currency code.
            var response = currenciesResponse?.Select(q => new LookupItemResponse
            {
                Key = q.Currency,
                Name = q.Currency
            });

            return response ?? new List<LookupItemResponse>();
        }

        public async Task<IEnumerable<LookupItemResponse>> GetCompanyAccounts()
        {
            var currenciesResponse = await _apiHelper.GetAsync<IEnumerable<PayOrderSubjectBankResponse>>(CurrentUser.PantheonWebApiToken, $"/v1/pay-orders/subject-banks");

            // Each account is keyed by BankNo and labelled by IbanPrefix and BankAccountNo1 joined
            // with a space.
            var response = currenciesResponse?.Select(q => new LookupItemResponse
            {
                Key = q.BankNo,
                Name = q.IbanPrefix + " " + q.BankAccountNo1
            });

            return response ?? new List<LookupItemResponse>();
        }

        public IEnumerable<LookupItemResponse> GetStructures()
        {
            // Built anew on each call with no API request; the ids 1 to 11 follow list order.
            return new List<LookupItemResponse> {
                new LookupItemResponse(1,"ISO Sepa XML"),
                new LookupItemResponse(2,"TkDis"),
                new LookupItemResponse(3,"PayPal"),
                new LookupItemResponse(4,"Stripe"),
                new LookupItemResponse(5,"Halcom XML v 3.2"),
                new LookupItemResponse(6,"ZbsXML v2.1"),
                new LookupItemResponse(7,"ZbsXML v2.2"),
                new LookupItemResponse(8,"SWIFT"),
                new LookupItemResponse(9,"Direkter prenos (Halcom)"),
                new LookupItemResponse(10,"PayPal Direct"),
                new LookupItemResponse(11,"Uporabniški postopek")
            };
        }

        public async Task<ImportBankStatementResponseModel> UploadIsoSepaData(ImportStatementDataModel model)
        {
            // The model is posted unchanged to the ISO SEPA route, and the result the helper
            // returns is passed back.
            return await _apiHelper.PostAsync<ImportBankStatementResponseModel>(CurrentUser.PantheonWebApiToken, $"/v1/bank-statements/iso-sepa", model);
        }
    }
}
