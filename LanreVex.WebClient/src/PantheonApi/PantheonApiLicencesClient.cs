/*
 * Calls the remote licencing endpoints over HTTP and turns their replies into licence lists, raw
 * strings or nothing. Every URL starts from the "PantheonWebApiUrl" app setting rather than the
 * base class's ApiUrl. Token-taking methods call SetToken first and then send the request, while
 * the Auth variants send an AuthenticationRequest body and set no token.
 */
using LanreVex.Contracts.v2;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiLicencesClient : PantheonApiBaseClient, IPantheonApiLicencesClient
    {
        public PantheonApiLicencesClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<GetLicensesResponse>> GetLicenses(string token)
        {
            SetToken(token);
            var url = ConfigurationManager.AppSettings.Get("PantheonWebApiUrl") + $"/Licencing/GetLicenses";
            
            var response = await GetAsync(url);

            // Only this method checks the status. A failed call throws an Exception carrying the
            // response's reason phrase instead of parsing the body.
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception(response.ReasonPhrase);
            }

            return await response.Content.ReadAsAsync<List<GetLicensesResponse>>();
        }

        public async Task<List<GetLicensesResponse>> GetLicensesAuth(AuthenticationRequest auth)
        {
            var url = ConfigurationManager.AppSettings.Get("PantheonWebApiUrl") + $"/Licencing/GetLicensesAuth";

            var response = await PostAsJsonAsync(url, auth);

            return await response.Content.ReadAsAsync<List<GetLicensesResponse>>();
        }

        public async Task<string> UpdateLicences(string token)
        {
            SetToken(token);
            var url = ConfigurationManager.AppSettings.Get("PantheonWebApiUrl") + $"/Licencing/UpdateLicences";

            // Posts with null content, and the endpoint's reply is returned as its raw string
            // body.
            var response = await PostAsync(url, null);

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> UpdateLicencesAuth(AuthenticationRequest auth)
        {
            try
            {
                var url = ConfigurationManager.AppSettings.Get("PantheonWebApiUrl") + $"/Licencing/UpdateLicencesAuth";

                var response = await PostAsJsonAsync(url, auth);

                return await response.Content.ReadAsStringAsync();
            }
            catch (Exception)
            {
                // Any exception while building the URL, sending or reading is turned into a null
                // result, including a network failure, so callers must handle null.
                return null;
            }
        }

        public async Task ActivateLicence(string token, string licenceId)
        {
            SetToken(token);
            var url = ConfigurationManager.AppSettings.Get("PantheonWebApiUrl") + $"/v2/user-auth/set-licence";

            var model = new SetLicenceReq
            {
                LicenceId = licenceId
            };

            // The reply is awaited but neither read nor checked.
            await PostAsJsonAsync(url, model);
        }
    }
}
