/*
 * Declares the bank-statement import contract: lookups for company accounts and currencies, and a
 * synchronous GetStructures. UploadIsoSepaData takes the statement data model and returns an
 * import response model.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IImportBankStatementsService
    {
        Task<IEnumerable<LookupItemResponse>> GetCompanyAccounts();
        Task<IEnumerable<LookupItemResponse>> GetCurrencies();
        IEnumerable<LookupItemResponse> GetStructures();
        Task<ImportBankStatementResponseModel> UploadIsoSepaData(ImportStatementDataModel model);
    }
}
