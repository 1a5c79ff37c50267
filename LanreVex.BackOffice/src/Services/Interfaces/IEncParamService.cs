/*
 * Declares two asynchronous ways to obtain an Enc parameter string: one from an authentication
 * request and one from an existing token.
 */
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IEncParamService
    {
        Task<string> GetEncParameterAuth(WebApi.Contracts.AuthenticationRequest req);
        Task<string> GetEncParameter(string token);
    }
}
