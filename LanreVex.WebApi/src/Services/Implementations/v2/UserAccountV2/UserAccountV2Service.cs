/*
 * Edits and activates user accounts stored as subject-contact records. Update checks the tax id,
 * loads the record by QId, copies profile fields and creates or overwrites four contact entries.
 * It then sets the permissions mode and granules through the security service, commits with one
 * unit-of-work Save, and returns a success flag with an error key. Activation follows the username
 * check and activates only an existing inactive account before granting database access. The
 * remaining members validate tax ids and required DTO fields, resolve a username by QId, gate
 * access by granule, and log failures with the caller's claims.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Validators;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Security.Claims;
using LanreVex.WebApi.Contracts.v2.UserV2;

namespace LanreVex.WebApi.Services.Implementations.v2.UserAccountV2
{
    public class UserAccountV2Service : IUserAccountV2Service
    {
        /// <summary>
        /// Save commits staged manager changes. Update calls it once at the end, and
        /// SaveUserContacts also calls it after each newly created contact.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITHeSetSubjContactManager _setSubjContactManager;
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly ITPaSysParamManager _sysParamManager;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IUserAccountSecurityV2Service _userSecurityService;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly ITPaUserManager _tpaUserManager;
        private readonly ILogger<UserAccountV2Service> _logger;

        /// <summary>
        /// Resolved on each use from the current request, so contact saving and logging need a live
        /// HttpContext.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

        public UserAccountV2Service(
            IUnitOfWork unitOfWork,
            ISqlLoginManager sqlLoginManager,
            ITHeSetSubjContactManager setSubjContactManager,
            ISubjectContactAddressManager subjectContactAddressManager,
            ITPaSysParamManager sysParamManager,
            IHttpContextAccessor httpContextAccessor,
            IUserAccountSecurityV2Service userSecurityService,
            IUserAuthV2Service userAuthService,
            ITPaUserManager tpaUserManager,
            ILogger<UserAccountV2Service> logger
            )
        {
            _unitOfWork = unitOfWork;
            _setSubjContactManager = setSubjContactManager;
            _subjectContactAddressManager = subjectContactAddressManager;
            _sysParamManager = sysParamManager;
            _httpContextAccessor = httpContextAccessor;
            _userSecurityService = userSecurityService;
            _userAuthService = userAuthService;
            _tpaUserManager = tpaUserManager;
            _logger = logger;
        }

        /// <summary>
        /// Every step runs inside one try; any exception is logged with the DTO as JSON and becomes
        /// a failure result without an error key.
        /// </summary>
        public UserAccountActionResult Update(UserAccountUpdate dto)
        {
            try
            {
                // An empty tax id passes. A non-empty one fails both when it is invalid and when
                // no country ISO code is configured.
                var v = VerifyTaxId(dto.TaxId);
                if (!v)
                {
                    return new UserAccountActionResult(false, "TaxIdInvalidError");
                }

                // A missing record returns UserNotFoundError before anything is changed.
                var userModel = _setSubjContactManager.Get().FirstOrDefault(x => x.AnQid == dto.QId);

                if (userModel == null)
                {
                    return new UserAccountActionResult(false, "UserNotFoundError");
                }

                // Profile and contacts are staged first, the permission calls use the record's
                // AnUserId, and the final Save commits what remains.
                UpdateUserData(dto, userModel);
                SaveUserContacts(dto, userModel);

                _userSecurityService.SetPermissionsMode(userModel.AnUserId, dto.PermissionsMode);
                _userSecurityService.SaveUserGranules(dto, userModel);

                _unitOfWork.Save();

                return new UserAccountActionResult(true);
            }
            catch (System.Exception ex)
            {
                LogError("Update", ex.Message, dto);
                return new UserAccountActionResult(false);
            }
        }

        /// <summary>
        /// Copies DTO fields onto the loaded entity and marks it updated without saving. IsActive
        /// becomes "T" or "F", and the tax id lands in AcCode.
        /// </summary>
        public void UpdateUserData(UserAccountUpdate dto, THeSetSubjContact user)
        {
            user.AcName = dto.FirstName;
            user.AcSurname = dto.LastName;
            user.AcAdditPersonMark = dto.DisplayName;
            user.AcCode = dto.TaxId;
            user.AcSubject = dto.SubjectId;
            user.AcActive = BooleanHelper.BooleanToFlag(dto.IsActive);
            user.AcUserLicence = dto.Licences;

            _setSubjContactManager.Update(user);
        }

        /// <summary>
        /// Takes the UserAccountSave base type, so Update can pass its UserAccountUpdate. For each
        /// of four AcType codes ("E", "@", "F", "V") the first matching contact is updated. When
        /// none exists and the model value is non-empty, a new contact is created and saved at
        /// once.
        /// </summary>
        public void SaveUserContacts(UserAccountSave model, THeSetSubjContact user)
        {
            var subjContacts = _subjectContactAddressManager.GetSubjContacts(user.AcSubject, user.AnNo);
            var email = subjContacts.FirstOrDefault(x => x.AcType == "E");
            var mfaEmail = subjContacts.FirstOrDefault(x => x.AcType == "@");
            var mfaPhone = subjContacts.FirstOrDefault(x => x.AcType == "F");
            var viberPhone = subjContacts.FirstOrDefault(x => x.AcType == "V");

            if (email is null && !string.IsNullOrEmpty(model.Email))
            {
                email = _subjectContactAddressManager.CreateEmailObjectWithUser(user, model.Email);
                // Passes the signed-in user's id from claims with every create and update.
                _subjectContactAddressManager.Create(email, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
            }
            else if (email is not null)
            {
                // Naming convention is misleading, this is not a typo.
                email.AcPhone = model.Email;
                _subjectContactAddressManager.Update(email, UserClaimsHelper.Id(User));
            }

            // The MFA e-mail, MFA phone and Viber contacts follow the same create-or-overwrite
            // rule as the e-mail above.
            if (mfaEmail is null && !string.IsNullOrEmpty(model.MfaEmail))
            {
                mfaEmail = _subjectContactAddressManager.CreateMfaEmailObjectWithUser(user, model.MfaEmail);
                _subjectContactAddressManager.Create(mfaEmail, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
            }
            else if (mfaEmail is not null)
            {
                mfaEmail.AcPhone = model.MfaEmail;
                _subjectContactAddressManager.Update(mfaEmail, UserClaimsHelper.Id(User));
            }

            if (mfaPhone is null && !string.IsNullOrEmpty(model.MfaPhone))
            {
                mfaPhone = _subjectContactAddressManager.CreatePhoneObjectWithUser(user, model.MfaPhone);
                _subjectContactAddressManager.Create(mfaPhone, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
            }
            else if (mfaPhone is not null)
            {
                mfaPhone.AcPhone = model.MfaPhone;
                _subjectContactAddressManager.Update(mfaPhone, UserClaimsHelper.Id(User));
            }

            if (viberPhone is null && !string.IsNullOrEmpty(model.MfaViber))
            {
                viberPhone = _subjectContactAddressManager.CreateViberPhoneObjectWithUser(user, model.MfaViber);
                _subjectContactAddressManager.Create(viberPhone, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
            }
            else if (viberPhone is not null)
            {
                viberPhone.AcPhone = model.MfaViber;
                _subjectContactAddressManager.Update(viberPhone, UserClaimsHelper.Id(User));
            }
        }

        /// <summary>
        /// A Valid username check is returned as UserAlreadyExists. Only the
        /// UserAlreadyExistsNotActive key leads to activation; every other key maps to a fixed
        /// error returned with the username.
        /// </summary>
        public UserActivateResultV2 ActiveInactiveUser(string username)
        {
            var usernameVer = _userSecurityService.VerifyUsername(username);

            if (usernameVer.Valid)
            {
                return new UserActivateResultV2
                {
                    Username = username,
                    Error = "UserAlreadyExists"
                };
            }

            switch (usernameVer.Error)
            {
                case "UserAlreadyExistsNotActive":
                    {
                        return ActivateUser(username);
                    }
                case "UserAlreadyExists":
                    {
                        return new UserActivateResultV2
                        {
                            Username = username,
                            Error = "UserActivateAlreadyActiveError"
                        };
                    }
                case "LoginAlreadyExists":
                    {
                        return new UserActivateResultV2()
                        {
                            Username = username,
                            Error = "UserActivateConnectToExistingLoginError"
                        };
                    }
                default:
                    {
                        return new UserActivateResultV2()
                        {
                            Username = username,
                            Error = "UserActivateFailedError"
                        };
                    }
            }
        }

        private UserActivateResultV2 ActivateUser(string username)
        {
            // Precondition: an inactive record (AcActive not "T") with this username exists, as
            // the UserAlreadyExistsNotActive check reports. The result is used without a null
            // check.
            var user = _setSubjContactManager
                .Get()
                .Where(x => x.AcUserId == username && x.AcActive != "T")
                .Select(x => new { Qid = x.AnQid, UserId = x.AnUserId })
                .FirstOrDefault();

            // Save commits the activation before database access is granted. If ActivateUser
            // returns false, neither happens and the result carries UserActivateFailedError.
            if (_tpaUserManager.ActivateUser(user.UserId))
            {
                _unitOfWork.Save();
                _userSecurityService.GrantDbAccess(username);

                return new UserActivateResultV2(true, username, user.Qid);
            }

            return new UserActivateResultV2(false, username, user.Qid, "UserActivateFailedError");
        }

        public bool VerifyTaxId(string taxId)
        {
            if (string.IsNullOrEmpty(taxId))
            {
                return true;
            }

            // Takes the country ISO code of the company on the first system-parameter row; a
            // missing company or country leaves it null.
            var countryIsoCode = _sysParamManager.Get().Select(x => x.AcOurCompany != null && x.AcOurCompanyNavigation.AcCountryNavigation != null ? x.AcOurCompanyNavigation.AcCountryNavigation.AcIsocode : null).FirstOrDefault();

            return !string.IsNullOrEmpty(countryIsoCode) && TaxIdValidator.IsValid(taxId, countryIsoCode);
        }

        public string VerifyUserContactAvailable(int? qId)
        {
            // A null or zero QId, an unknown QId or an empty username all give null; otherwise the
            // username is returned.
            if (qId is null or 0)
            {
                return null;
            }

            var userName = _setSubjContactManager.Get()
                .Where(x => x.AnQid == qId)
                .Select(x => x.AcUserId)
                .FirstOrDefault();

            if (string.IsNullOrEmpty(userName))
            {
                return null;
            }

            return userName;
        }

        public bool CanAccess()
        {
            // True from HasAnyGranule makes the result false; otherwise the result is the read
            // right on "SIFPROG".
            if (_userAuthService.HasAnyGranule())
            {
                return false;
            }

            return _userAuthService.CanRead("SIFPROG");
        }

        public bool AssertCreateProperties(UserAccountCreate dto)
        {
            // Create needs email, subject, username and password; empty strings count as missing.
            if (string.IsNullOrEmpty(dto.Email) ||
                string.IsNullOrEmpty(dto.SubjectId) ||
                string.IsNullOrEmpty(dto.Username) ||
                string.IsNullOrEmpty(dto.Password))
            {
                return false;
            }

            return true;
        }

        public bool AssertUpdateProperties(UserAccountUpdate dto)
        {
            // Update needs only email and subject; names, tax id and the other contacts may be
            // empty.
            if (string.IsNullOrEmpty(dto.Email) ||
                string.IsNullOrEmpty(dto.SubjectId))
            {
                return false;
            }

            return true;
        }

        public bool AssertActivateProperties(Contracts.UserActivateRequestDto dto)
        {
            if (string.IsNullOrEmpty(dto.Username))
            {
                return false;
            }

            return true;
        }

        public bool AssertPasswordUpdateProperties(UserAccountPasswordUpdate dto)
        {
            // Only the password is required for a password change.
            if (string.IsNullOrEmpty(dto.Password))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes one structured LogModelOut at Error level with status 0 and the caller's username
        /// and domain from claims. The action is recorded as "UserAccountV2Service.&lt;action&gt;",
        /// and the payload as JSON when one is given.
        /// </summary>
        private void LogError(string action, string message, object payload = null)
        {
            _logger.Log(new Contracts.LogModelOut
            {
                UserName = UserClaimsHelper.Username(User),
                Domain = UserClaimsHelper.Domain(User),
                Action = $"{nameof(UserAccountV2Service)}.{action}",
                Area = (int)AreaType.WebApi,
                Message = message,
                Status = 0,
                LogLevel = (int)LogLevel.Error,
                Request = payload == null ? null : Newtonsoft.Json.JsonConvert.SerializeObject(payload)
            });
        }
    }
}
