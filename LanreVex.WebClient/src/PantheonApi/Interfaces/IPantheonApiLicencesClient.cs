/*
 * Declares licence calls in two forms, one authorised by a token and one by an
 * AuthenticationRequest, for both reading and updating licences.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiLicencesClient
    {
        Task<List<GetLicensesResponse>> GetLicenses(string token);
        Task<List<GetLicensesResponse>> GetLicensesAuth(AuthenticationRequest auth);
        Task<string> UpdateLicences(string token);
        Task<string> UpdateLicencesAuth(AuthenticationRequest auth);
        /// <summary>
        /// Activation returns a plain Task, so only completion or an exception signals the outcome.
        /// </summary>
        Task ActivateLicence(string token, string licenceId);
    }
}
