/*
 * Declares one synchronous user creation from UserAccountCreate, reported as a
 * UserAccountActionResult.
 */
using LanreVex.WebApi.Contracts.v2.UserV2;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IUserAccountRegistrationV2Service
    {
        UserAccountActionResult CreateUser(UserAccountCreate dto);
    }
}
