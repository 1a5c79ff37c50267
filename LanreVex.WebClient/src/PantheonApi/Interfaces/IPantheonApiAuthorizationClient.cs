/*
 * Fetches, for a token, a list of PaAuthorization entries and a UserAuthDto.
 */
using LanreVex.Contracts.v2;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiAuthorizationClient
    {
        Task<IEnumerable<PaAuthorization>> Get(string token);
        Task<UserAuthDto> GetUserAuth(string token);
    }
}
