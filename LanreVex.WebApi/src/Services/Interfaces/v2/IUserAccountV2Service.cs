/*
 * Declares the maintenance of user accounts. It covers updates, saving user data and contacts, and
 * toggling activation by username. It checks a tax id and contact availability, plus an access
 * check. Each Assert method takes one request DTO and returns a bool.
 */
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IUserAccountV2Service
    {
        UserAccountActionResult Update(UserAccountUpdate dto);
        /// <summary>
        /// Both this method and SaveUserContacts take the THeSetSubjContact user along with the
        /// request.
        /// </summary>
        void UpdateUserData(UserAccountUpdate dto, THeSetSubjContact user);
        void SaveUserContacts(UserAccountSave model, THeSetSubjContact user);
        UserActivateResultV2 ActiveInactiveUser(string username);
        bool VerifyTaxId(string taxId);
        /// <summary>
        /// The qId may be null, and the result is a string rather than a bool.
        /// </summary>
        string VerifyUserContactAvailable(int? qId);
        bool CanAccess();
        bool AssertCreateProperties(UserAccountCreate dto);
        bool AssertUpdateProperties(UserAccountUpdate dto);
        bool AssertActivateProperties(LanreVex.WebApi.Contracts.UserActivateRequestDto dto);
        bool AssertPasswordUpdateProperties(UserAccountPasswordUpdate dto);
    }
}
