/*
 * Loads one IrisModel by id from the Pantheon API. The current user's token is set on the
 * inherited client, PropertyHelper turns the id into properties appended to the iris route, and
 * the JSON response is read back.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class IrisService : PantheonApiBaseClient, IIrisService
    {
        public IrisService(IApiUrlProvider provider)
            : base(provider)
        {
        }

        public async Task<IrisModel> Get(int irisId)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            var response = await GetAsync(ApiUrl + "/v1/iris" + PropertyHelper.GenerateProperties(new { irisId }));

            return await response.Content.ReadAsAsync<IrisModel>();
        }
    }
}
