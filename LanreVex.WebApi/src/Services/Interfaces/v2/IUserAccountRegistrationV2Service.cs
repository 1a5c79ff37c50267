/*
 * Creates one user account from a UserAccountCreate and returns an action result.
 */
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IUserAccountRegistrationV2Service
    {
        UserAccountActionResult CreateUser(UserAccountCreate dto);
    }
}
