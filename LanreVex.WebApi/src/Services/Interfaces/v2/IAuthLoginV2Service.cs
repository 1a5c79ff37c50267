/*
 * Login runs asynchronously on a request object, while Logout is synchronous, takes no arguments
 * and returns a bool.
 */
using LanreVex.WebApi.Contracts.v2;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IAuthLoginV2Service
    {
        Task<AuthLoginResultV2> Login(AuthLoginRequestV2 dto);
        bool Logout();
    }
}
