/*
 * Lists, saves and deletes a subject's webshop entries through the injected IPantheonApiHelper.
 * Every call passes CurrentUser.PantheonWebApiToken, and only the helper is held as state.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;
using static LanreVex_Data.Localizations.Localizer;
using System.Web;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class SubjectWebShopService : ISubjectWebShopService
    {
        private readonly IPantheonApiHelper _apiHelper;
        public const string ApiPath = "v1/ecommerce-webshop";
        public SubjectWebShopService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<IEnumerable<ECommerceWebShop>> GetWebShopsAsync(string subjectId)
        {
            // The subject id is URL-encoded before it goes into the query string, so an id such as
            // "A B" is sent as "A+B".
            var subject = HttpUtility.UrlEncode(subjectId);
            return await _apiHelper.GetAsync<IEnumerable<ECommerceWebShop>>(CurrentUser.PantheonWebApiToken, 
                $"v1/ecommerce-webshop?subjectId={subject}");
        }

        public async Task<StatusResponse> SaveAsync(ECommerceWebShop model)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, ApiPath, model);
        }

        public async Task<StatusResponse> DeleteAsync(int anQid)
        {
            // anQid 5 yields v1/ecommerce-webshop/5.
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken,
                $"{ApiPath}/{anQid}");
        }
    }
}
