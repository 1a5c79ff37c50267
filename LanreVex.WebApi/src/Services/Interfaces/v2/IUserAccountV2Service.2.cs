/*
 * Declares account update, contact and data saving against a THeSetSubjContact user, activation
 * handling by username, and tax id and contact checks. Each of the four Assert methods takes one
 * request DTO and returns a bool, and CanAccess takes no argument.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IUserAccountV2Service
    {
        UserAccountActionResult Update(UserAccountUpdate dto);
        void UpdateUserData(UserAccountUpdate dto, THeSetSubjContact user);
        void SaveUserContacts(UserAccountSave model, THeSetSubjContact user);
        UserActivateResultV2 ActiveInactiveUser(string username);
        bool VerifyTaxId(string taxId);
        string VerifyUserContactAvailable(int? qId);
        bool CanAccess();
        bool AssertCreateProperties(UserAccountCreate dto);
        bool AssertUpdateProperties(UserAccountUpdate dto);
        bool AssertActivateProperties(UserActivateRequestDto dto);
        bool AssertPasswordUpdateProperties(UserAccountPasswordUpdate dto);
    }
}
