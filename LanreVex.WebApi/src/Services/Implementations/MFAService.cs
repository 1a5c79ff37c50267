/*
 * Handles multi-factor sign-in checks, one-time code delivery and code validation for users stored
 * in the local user and contact tables. Each public method first resolves the user through a
 * projected query over the user manager, rejects missing or inactive users, then loads contacts in
 * two steps through the subject contact managers; code sending and checking also need the user's
 * encryption data and the site found by domain, which are passed with the contacts to MfaHelper
 * and on to a TelbeViaMFAClient built from the configured URL. The service keeps no state between
 * calls, so SendAuthToken and ValidateAuthToken each repeat every lookup and check. AuthAction
 * puts validation in front of an arbitrary action, and the v2 overloads only turn their DTOs into
 * the same token request.
 */
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.MFA;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.Models;
using SELTATIX.MFA;
using System;
using System.Linq;
using System.Threading.Tasks;

#nullable enable
namespace LanreVex.WebApi.Services.Implementations
{
    public class MFAService: IMFAService
    {
        /// <summary>
        /// Only MFAApiUrl is read from these settings, once for each MFA client created in
        /// SendAuthToken and ValidateAuthToken.
        /// </summary>
        private readonly AppSettings _appSettings;

        private readonly ISysUserManager _userManager;
        private readonly ITHeSetSubjContactManager _tHeSetSubjContactManager;
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly ITPaSysParamSysManager _tpaSysParamSysManager;
        private readonly ISiteManager _siteManager;

        public MFAService(IOptions<AppSettings> appSettings, ISysUserManager userManager, ISiteManager siteManager, ITHeSetSubjContactManager tHeSetSubjContactManager, ITPaSysParamSysManager tPaSysParamSysManager, ISubjectContactAddressManager subjectContactAddressManager)
        {
            _appSettings = appSettings.Value;

            _userManager = userManager;
            _siteManager = siteManager;
            _tHeSetSubjContactManager = tHeSetSubjContactManager;
            _tpaSysParamSysManager = tPaSysParamSysManager;
            _subjectContactAddressManager = subjectContactAddressManager;
        }

        /// <summary>
        /// Runs the same user and contact checks as CheckMfaRequired but looks the user up by id,
        /// skips the system parameter check and has no exception handling, so it returns masked
        /// contacts even when MFA is turned off.
        /// </summary>
        public MFAUserData GetMfaUserData(int userId)
        {
            var mfaUser = GetMfaUserById(userId);

            if (!MfaHelper.VerifyUserExistsIsActive(mfaUser))
            {
                return new MFAUserData()
                {
                    IsSuccess = false,
                    Message = mfaUser == null ? "User does not exist" : "User is not active"
                };
            }

            var contacts = GetUserContacts(mfaUser.Username);

            if (!MfaHelper.VerifyContactsIsSet(contacts))
            {
                return new MFAUserData()
                {
                    IsSuccess = false,
                    Message = "NO_MFA_CONTACT_DATA"
                };
            }

            // Empty or null contact values come back as null, not as masked empty strings, so a
            // caller sees only the channels that are actually set.
            return new MFAUserData()
            {
                IsSuccess = true,
                Phone = string.IsNullOrEmpty(contacts.Phone) ? null : contacts.Phone.MaskPhoneNumber(4, 2),
                Email = string.IsNullOrEmpty(contacts.MfaEmail) ? null : contacts.MfaEmail.MaskEmail(7, 4),
                ViberPhone = string.IsNullOrEmpty(contacts.MfaViberPhone) ? null : contacts.MfaViberPhone.MaskPhoneNumber(4, 2),
            };
        }

        /// <summary>
        /// Tells the sign-in flow whether a one-time code is needed and which masked contacts it
        /// can be sent to. Only SqlException is turned into a failed result; other errors
        /// propagate.
        /// </summary>
        public MFACheckResult CheckMfaRequired(string username)
        {
            try
            {
                // A null username throws here, and that NullReferenceException is not caught by
                // the SqlException handler below.
                username = username.Trim();

                var mfaUser = GetMfaUserByUsername(username);

                if (!MfaHelper.VerifyUserExistsIsActive(mfaUser))
                {
                    return new MFACheckResult()
                    {
                        IsSuccess = false,
                        Message = mfaUser == null ? "User does not exist" : "User is not active"
                    };
                }

                // Only the first system parameter row is read. If the table is empty, paramSys is
                // null and the next line throws NullReferenceException, which the SqlException
                // catch does not handle.
                var paramSys = _tpaSysParamSysManager.Get().Select(s => new { s.AnMfavalidHours, s.AnMfatokenLen }).FirstOrDefault();

                // A missing or non-positive validity period turns MFA off for everyone. The check
                // succeeds without looking at contacts.
                if (paramSys.AnMfavalidHours == null || paramSys.AnMfavalidHours <= 0)
                {
                    return new MFACheckResult()
                    {
                        IsSuccess = true,
                        IsRequired = false,
                    };
                }

                var contacts = GetUserContacts(mfaUser.Username);

                if (!MfaHelper.VerifyContactsIsSet(contacts))
                {
                    return new MFACheckResult()
                    {
                        IsSuccess = false,
                        Message = "NO_MFA_CONTACT_DATA"
                    };
                }

                return new MFACheckResult()
                {
                    IsSuccess = true,
                    IsRequired = true,
                    Phone = string.IsNullOrEmpty(contacts.Phone) ? null : contacts.Phone.MaskPhoneNumber(4, 2),
                    Email = string.IsNullOrEmpty(contacts.MfaEmail) ? null : contacts.MfaEmail.MaskEmail(7, 4),
                    ViberPhone = string.IsNullOrEmpty(contacts.MfaViberPhone) ? null : contacts.MfaViberPhone.MaskPhoneNumber(4, 2),
                };
            }
            catch (SqlException se)
            {
                // A database error becomes a failed check with the driver's message appended,
                // rather than an exception for the sign-in flow.
                return new MFACheckResult()
                {
                    IsSuccess = false,
                    Message = $"Authentication failed {se.Message}"
                };
            }
        }

        public async Task<MFARequestTokenResult> SendAuthToken(MFAAuthenticationTokenRequest req, string username, string domain)
        {
            // The trimmed username is what goes into the code request, while contacts are loaded
            // with the username as stored in the database.
            username = username.Trim();
            domain = domain.Trim();
            
            var mfaUser = GetMfaUserByUsername(username);

            if(!MfaHelper.VerifyUserExistsIsActive(mfaUser))
            {
                return new MFARequestTokenResult()
                {
                    IsSuccess = false,
                    Message = mfaUser == null ? "User does not exist" : "User is not active"
                };
            }

            var contacts = GetUserContacts(mfaUser.Username);

            if (!MfaHelper.VerifyContactsIsSet(contacts))
            {
                // Missing contacts give the generic "Could not send MFA request" here, not the
                // "NO_MFA_CONTACT_DATA" text used by the check methods.
                return new MFARequestTokenResult()
                {
                    IsSuccess = false,
                    Message = "Could not send MFA request"
                };
            }

            // Both the user's encryption data and the site matching the domain are needed to build
            // the code request. If either is missing, nothing is sent.
            var encData = _tpaSysParamSysManager.GetEncData(mfaUser.UserId);
            var paramComSite = _siteManager.FindByDomainName(domain);

            if (encData == null || paramComSite == null)
            {
                return new MFARequestTokenResult()
                {
                    IsSuccess = false,
                    Message = "Could not read domain data"
                };
            }

            // A new client is made for each request, using the URL from the settings.
            var mfaClient = new TelbeViaMFAClient(_appSettings.MFAApiUrl);

            try
            {
                // SendTokenTo selects which contact receives the code.
                var codeRequested = await mfaClient.RequestCode(MfaHelper.GenerateCodeRequest(req.SendTokenTo, username, contacts, encData, paramComSite));

                // A false answer from the MFA service gives a generic failure, while an exception
                // below returns its own message instead.
                if (!codeRequested)
                {
                    return new MFARequestTokenResult()
                    {
                        IsSuccess = false,
                        Message = "Could not send MFA request"
                    };
                }

                return new MFARequestTokenResult()
                {
                    IsSuccess = true,
                };
            }
            catch (Exception e)
            {
                // This catch also covers exceptions thrown while MfaHelper builds the request, not
                // only the network call.
                return new MFARequestTokenResult()
                {
                    IsSuccess = false,
                    Message = e.Message
                };
            }
        }

        /// <summary>
        /// Repeats every user, contact, encryption-data and site check from SendAuthToken, so a
        /// user deactivated or a site removed after the code was sent is refused here too.
        /// </summary>
        public async Task<MFAValidateTokenResult> ValidateAuthToken(MFAAuthenticationTokenRequest req, string username, string domain)
        {
            username = username.Trim();
            domain = domain.Trim();
            
            var mfaUser = GetMfaUserByUsername(username);

            if (!MfaHelper.VerifyUserExistsIsActive(mfaUser))
            {
                return new MFAValidateTokenResult()
                {
                    IsSuccess = false,
                    Message = mfaUser == null ? "User does not exist" : "User is not active"
                };
            }

            var contacts = GetUserContacts(mfaUser.Username);

            if (!MfaHelper.VerifyContactsIsSet(contacts))
            {
                return new MFAValidateTokenResult()
                {
                    IsSuccess = false,
                    Message = "Could not send MFA request",
                    IsValid = false
                };
            }

            // Validation needs the same encryption data and domain site as sending, so a domain
            // with no matching site fails both steps the same way.
            var encData = _tpaSysParamSysManager.GetEncData(mfaUser.UserId);
            var paramComSite = _siteManager.FindByDomainName(domain);

            if (encData == null || paramComSite == null)
            {
                return new MFAValidateTokenResult()
                {
                    IsSuccess = false,
                    Message = "Could not read domain data"
                };
            }

            var mfaClient = new TelbeViaMFAClient(_appSettings.MFAApiUrl);

            try
            {
                // The same recipient selector and contacts used for sending are passed again
                // together with the token the user entered.
                var codeVerified = await mfaClient.VerifyCode(MfaHelper.GenerateCodeVerifyRequest(req.Token, req.SendTokenTo, username, contacts, encData, paramComSite));

                // A code that is rejected still reports IsSuccess true with IsValid false, which
                // separates a wrong code from a call that failed.
                if (!codeVerified)
                {
                    return new MFAValidateTokenResult()
                    {
                        IsSuccess = true,
                        Message = "Could not send MFA request",
                        IsValid = false
                    };
                }

                return new MFAValidateTokenResult()
                {
                    IsSuccess = true,
                    IsValid = true
                };
            }
            catch (Exception e)
            {
                // Any failure building the request or calling the service is reported as
                // unsuccessful and not valid, so AuthAction will not run its action.
                return new MFAValidateTokenResult()
                {
                    IsSuccess = false,
                    Message = e.Message,
                    IsValid = false
                };
            }
        }

        #region Helpers
        /// <summary>
        /// The contact row found by username supplies the subject key and number, which are then
        /// used to fetch the actual phone and email addresses.
        /// </summary>
        public UserContacts GetUserContacts(string username)
        {
            var user = _tHeSetSubjContactManager.GetByUsername(username);
            // Returns empty contacts if no contact record exists for the username.
            if (user == null)
            {
                return new UserContacts();
            }
            return _subjectContactAddressManager.GetUserContacts(user.AcSubject, user.AnNo);
        }

        /// <summary>
        /// Stays a query so the username or id filter applied by the callers is composed onto it
        /// before any rows are read. A user counts as active only when AcActive is "T", "Y" or "D";
        /// any other value, including null, is inactive.
        /// </summary>
        private IQueryable<MfaUser> GetMfaUser()
        {
            return _userManager.Get().Select(us => new MfaUser()
            {
                Username = us.AcUserId,
                UserId = us.AnUserId,
                Active = us.AcActive == "T" || us.AcActive == "Y" || us.AcActive == "D"
            });
        }

        /// <summary>
        /// The username is compared exactly as passed in, so callers trim it before calling.
        /// </summary>
        public MfaUser? GetMfaUserByUsername(string username)
        {
            // SingleOrDefault throws if more than one user has the same username or id.
            return GetMfaUser().SingleOrDefault(u => u.Username == username);
        }

        /// <summary>
        /// Returns null when no user has this id, which VerifyUserExistsIsActive reports as "User
        /// does not exist".
        /// </summary>
        public MfaUser? GetMfaUserById(int userId)
        {
            return GetMfaUser().SingleOrDefault(u => u.UserId == userId);
        }

        /// <summary>
        /// Runs the action only after the token has been validated successfully. A null request
        /// returns "REQUIRED" without calling the MFA service.
        /// </summary>
        public async Task<MFAValidateTokenResult> AuthAction(Action action, MFAAuthenticationTokenRequest req, string username, string domain)
        {
            if (req == null)
            {
                return new MFAValidateTokenResult()
                {
                    IsSuccess = false,
                    IsValid = false,
                    Message = "REQUIRED"
                };
            }

            // The action runs only when both flags are true; a rejected code has IsSuccess true
            // but IsValid false, so it is skipped and the validation result is returned unchanged.
            // An exception thrown by the action itself is not caught here and reaches the caller.
            var isValidTokenResult = await ValidateAuthToken(req, username, domain);

            if (isValidTokenResult.IsSuccess && isValidTokenResult.IsValid)
            {
                action();
            }

            return isValidTokenResult;
        }
        #endregion

        // The v2 endpoints send the recipient and token in their own DTOs; they run the same
        // token flow (AuthAction keeps a null request null, so it still answers "REQUIRED").
        private static MFAAuthenticationTokenRequest ToTokenRequest(string recipient, string token) =>
            new MFAAuthenticationTokenRequest { SendTokenTo = recipient, Token = token };

        /// <summary>
        /// Sending needs only the recipient, so the token is left null.
        /// </summary>
        public Task<MFARequestTokenResult> SendAuthToken(Contracts.v2.MfaV2SendToken dto, string username, string domain) =>
            SendAuthToken(ToTokenRequest(dto.Recipient, null), username, domain);

        /// <summary>
        /// Maps the DTO's recipient and token onto the request used by the main ValidateAuthToken,
        /// so both versions apply the same checks and return the same results.
        /// </summary>
        public Task<MFAValidateTokenResult> ValidateAuthToken(Contracts.v2.MfaV2ValidateToken dto, string username, string domain) =>
            ValidateAuthToken(ToTokenRequest(dto.Recipient, dto.Token), username, domain);

        public Task<MFAValidateTokenResult> AuthAction(Action action, Contracts.v2.MfaV2ValidateToken req, string username, string domain) =>
            AuthAction(action, req == null ? null : ToTokenRequest(req.Recipient, req.Token), username, domain);
    }
}
#nullable disable
