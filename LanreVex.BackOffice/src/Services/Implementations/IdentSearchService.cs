/*
 * Queries the ident search endpoints of the web API for paged ident results, paged stock and
 * supplier lookups. Each method sets the current user's token on the inherited client and turns
 * its input into a request object, whose properties GenerateProperties appends to the endpoint
 * path. The response body is then read into the result type without checking the status code.
 */
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class IdentSearchService : PantheonApiBaseClient, IIdentSearchService
    {
        public IdentSearchService(IApiUrlProvider provider)
            : base(provider)
        { }

        public async Task<PagedResult<IdentSearchResult>> FindIdentPaged(IdentSearchFilterModel request)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            string activeStatus = null;
            // Status text is compared case-sensitively: ACTIVE maps to T, INACTIVE maps to F, and
            // anything else, including null, leaves the status null.
            if (request.IdentStatus == "ACTIVE")
                activeStatus = "T";
            else if (request.IdentStatus == "INACTIVE")
                activeStatus = "F";

            // Most filter fields are copied one to one; the ident itself goes into SearchIdent,
            // and the status goes in its mapped T/F form.
            var req = new IdentSearchPagedRequest
            {
                SearchIdent = request.Ident,
                Length = request.Length,
                Start = request.Start,
                IdentStatus = activeStatus,
                Quantity = request.Quantity,
                Code = request.Code,
                SubjectCode = request.SubjectCode,
                Name = request.Name,
                Classification = request.Classification,
                SecondaryClassification = request.SecondaryClassification,
                IdentType = request.IdentType,
                PrimarySupplier = request.PrimarySupplier,
                Supplier = request.Supplier,
                SupplierCode = request.SupplierCode,
                FindInProdSt = request.FindInProdSt,
                FromLastDocuments = request.FromLastDocuments
            };
            var result = await GetAsync(ApiUrl + "/v1/ident-search/find-ident-paged" + req.GenerateProperties());
            return await result.Content.ReadAsAsync<PagedResult<IdentSearchResult>>();
        }

        public async Task<IdentSearchStockPagedResult> GetIdentStockPaged(IdentSearchStockFilterModel request)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // The same paged request type is reused with only the ident and paging window filled,
            // leaving every other filter at its default.
            var req = new IdentSearchPagedRequest
            {
                SearchIdent = request.Ident,
                Length = request.Length,
                Start = request.Start
            };
            var result = await GetAsync(ApiUrl + "/v1/ident-search/ident-stock-paged" + req.GenerateProperties());
            return await result.Content.ReadAsAsync<IdentSearchStockPagedResult>();
        }
        public async Task<IEnumerable<PaSubject>> FindPrimarySuppliers(string search)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // The search text is wrapped in an anonymous object so GenerateProperties emits it
            // under the name term. FindSuppliers builds its request the same way against a
            // different endpoint.
            var req = new { term = search };
            var result = await GetAsync(ApiUrl + "/v1/ident-search/find-primary-suppliers" + req.GenerateProperties());
            return await result.Content.ReadAsAsync<IEnumerable<PaSubject>>();
        }

        public async Task<IEnumerable<PaSubject>> FindSuppliers(string search)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            var req = new { term = search };
            var result = await GetAsync(ApiUrl + "/v1/ident-search/find-suppliers" + req.GenerateProperties());
            return await result.Content.ReadAsAsync<IEnumerable<PaSubject>>();
        }
    }
}
