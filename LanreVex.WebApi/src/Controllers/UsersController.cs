/*
 * Exposes authenticated HTTP endpoints for listing, creating, updating, activating and reading
 * users and their contact data. Each request combines database-login operations
 * (_sqlLoginManager), contact rows (_tHeSetSubjContactManager, _subjectContactAddressManager),
 * permissions and granule values. Creation and activation both start with VerifyUsername, and its
 * error code decides whether a new login is created, an existing login is reused, or the request
 * is refused. Entity changes staged on the managers are written by _unitOfWork.Save(). The
 * caller's "PantheonWebApiClaim/Domain" claim selects the site for new host-user records and keys
 * the session cache.
 */
using System.Linq.Expressions;
using System.Security.Claims;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using NLog;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action needs an authenticated principal, because the actions read its Id, Username and
    /// domain claims.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class UsersController : ControllerBase
    {
        private readonly ITHeSetSubjContactManager _tHeSetSubjContactManager;
        private readonly ISqlLoginManager _sqlLoginManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly IAuthorizationManager _authorizationManager;
        private readonly ISiteManager _siteManager;
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly ITPaSeltatixHostUsersManager _tPaSeltatixHostUsersManager;
        /// <summary>
        /// Entries are keyed by the caller's domain claim value plus a username and carry a paWeb
        /// flag, which UpdatePassword reads and then replaces.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        private readonly IUserManager _userManager;
        private readonly ITPaUserManager _tpaUserManager;
        private readonly IGranulesManager _granulesManager;
        private readonly ILogger<UsersController> _logger;

        public UsersController(
            IUnitOfWork unitOfWork,
            IMapper mapper,
            ISysUserManager sysUserManager,
            ITHeSetSubjContactManager tHeSetSubjContactManager,
            ISqlLoginManager sqlLoginManager,
            IVpaSysParamManager vpaSysParamManager,
            IAuthorizationManager authorizationManager,
            ISiteManager siteManager,
            ISubjectContactAddressManager subjectContactAddressManager,
            ITPaSeltatixHostUsersManager tPaSeltatixHostUsersManager,
            ISessionCache sessionCache,
            IUserManager userManager,
            ITPaUserManager tpaUserManager,
            IGranulesManager granulesManager,
            ILogger<UsersController> logger
            )
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _tHeSetSubjContactManager = tHeSetSubjContactManager;
            _vpaSysParamManager = vpaSysParamManager;
            _sqlLoginManager = sqlLoginManager;
            _authorizationManager = authorizationManager;
            _siteManager = siteManager;
            _subjectContactAddressManager = subjectContactAddressManager;
            _tPaSeltatixHostUsersManager = tPaSeltatixHostUsersManager;
            _sessionCache = sessionCache;
            _userManager = userManager;
            _tpaUserManager = tpaUserManager;
            _granulesManager = granulesManager;
            _logger = logger;
        }

        /// <summary>
        /// TotalItems is counted on the whole result of Get(request) before Paginate narrows it, so
        /// it reports every match rather than the size of the returned page.
        /// </summary>
        [HttpPost]
        [Route("GetUsers")]
        public PagedResult<SELTATIXUser> GetUsers(SELTATIXUserListRequest request)
        {
            var users = _tHeSetSubjContactManager.Get(request);

            return new PagedResult<SELTATIXUser>
            {
                TotalItems = users.Count(),
                Items = _mapper.Map<List<SELTATIXUser>>(users.Paginate(request))
            };
        }

        /// <summary>
        /// Verifies the username, creates or reuses a login, saves the user and its email contact,
        /// copies security, sets permissions and granules, and registers a host user. It reports
        /// failures through the Error code instead of an HTTP error status.
        /// </summary>
        [HttpPost]
        public ActionResult<UserCreateResult> AddUser(SELTATIXUserCreate model, string permissionsType)
        {
            // True when an existing login is being attached instead of a new one being created; in
            // that case no login is created, no host-user record is added and nothing is deleted
            // on failure.
            var activateUserNotInactiveUser = false;
            var verifyUsernameResult = VerifyUsername(model.UserName);
            if (verifyUsernameResult != null && !verifyUsernameResult.Valid)
            {
                // Both existing-user codes refuse the request; an existing login without a user is
                // accepted only when the model sets CanConnectToExistingSqlLogin.
                switch (verifyUsernameResult.Error)
                {
                    case "USER_EXISTS":
                        return new UserCreateResult { Error = verifyUsernameResult.Error };
                    case "USER_EXISTS_NOT_ACTIVE":
                        return new UserCreateResult { Error = verifyUsernameResult.Error };
                    case "LOGIN_EXISTS_CONNECTION_NOT_APPROVED":
                        if (model.CanConnectToExistingSqlLogin)
                        {
                            activateUserNotInactiveUser = true;
                        }
                        else
                        {
                            return new UserCreateResult { Error = verifyUsernameResult.Error };
                        }
                        break;
                }
            }

            // If login creation throws, the method returns before anything else is written, so
            // there is nothing to roll back.
            if (!activateUserNotInactiveUser)
            {
                try
                {
                    _sqlLoginManager.Add(model.UserName, model.Password, model.PaWeb);
                }
                catch (Exception)
                {
                    return new UserCreateResult { Error = "LOGIN_CREATE_FAILED" };
                }
            }

            // Any exception from here on returns USER_CREATE_FAILED. The catch deletes only a
            // login created above; work already committed by earlier calls in this block is not
            // undone here.
            try
            {
                _sqlLoginManager.GrantDbAccess(model.UserName);
                _sqlLoginManager.AddDbRole(model.UserName);

                _userManager.SaveUser(model);

                // The contact is read back by username after SaveUser so that its AnUserId and
                // AcUserId can drive the email contact, security copying, permissions and host
                // registration.
                var user = _tHeSetSubjContactManager.GetByUsername(model.UserName);

                var contact = _subjectContactAddressManager.CreateEmailObjectWithUser(user, model.Email);
                _subjectContactAddressManager.Create(contact, UserClaimsHelper.Id(User));

                // Persists the staged user and email contact before the login-level security and
                // permission calls that follow.
                _unitOfWork.Save();

                _sqlLoginManager.CopySecurity(user.AnUserId);
                _sqlLoginManager.CopyDocTypeSecurity(user.AnUserId);
                _sqlLoginManager.UpdatePermissions(user.AnUserId, model.UserRightNames, permissionsType);

                if (model.UserGranuleValues != null)
                {
                    // Entries with a null or empty UserValue are dropped, so a new user stores
                    // only filled granule values.
                    var values = model.UserGranuleValues.Where(x => !string.IsNullOrEmpty(x.UserValue));
                    _granulesManager.SetUserGranules(user.AnUserId, values.ToList());
                }

                if (!activateUserNotInactiveUser)
                {
                    // Single() throws when the caller carries zero or several domain claims; the
                    // catch below turns that into USER_CREATE_FAILED and deletes the new login.
                    var currentSite = _siteManager.FindByDomainName(User.Claims
                        .Where(c => c.Type == "PantheonWebApiClaim/Domain").Single().Value);

                    _tPaSeltatixHostUsersManager.Add(user.AcUserId, currentSite.DatabaseName, currentSite.ServerName, currentSite.Country);

                    _tPaSeltatixHostUsersManager.SaveChanges();
                }

                return Ok(new UserCreateResult
                {
                    User = _mapper.Map<SELTATIXUserCreate>(user)
                });
            }
            catch (Exception)
            {
                if (!activateUserNotInactiveUser)
                {
                    _sqlLoginManager.Delete(model.UserName);
                }

                return new UserCreateResult { Error = "USER_CREATE_FAILED" };
            }
        }

        /// <summary>
        /// Overlays the model onto the stored contact, syncs the four contact addresses, then
        /// saves. The password and the changed granules are applied after the save.
        /// </summary>
        [HttpPut]
        public ActionResult<SELTATIXUserCreate> UpdateUser(SELTATIXUserCreate model, string permissionsType)
        {
            var user = _tHeSetSubjContactManager.GetById(model.Id);
            // The mapper copies model fields onto the loaded entity instance, and Update returns
            // the entity that the later calls use.
            user = _mapper.Map(model, user);
            user = _tHeSetSubjContactManager.Update(user);

            CreateOrUpdateContacts(model, user);

            // Permissions change only when the caller's username claim equals "AD"; for any other
            // caller, model.UserRightNames is ignored.
            if (UserClaimsHelper.Username(User) == "AD")
            {
                _sqlLoginManager.UpdatePermissions(user.AnUserId, model.UserRightNames, permissionsType);
            }

            _unitOfWork.Save();

            // The password is changed only when a non-empty one is supplied. No old password is
            // passed, and model.PaWeb fills both paWeb arguments.
            if (!string.IsNullOrEmpty(model.Password))
            {
                _sqlLoginManager.ChangePassword(user.AcUserId, null, model.Password, model.PaWeb, model.PaWeb);
            }

            if (model.UserGranuleValues != null)
            {
                // ToDictionary throws if two stored values share a GranuleId; stored entries with
                // empty values are left out, so they count as absent.
                var existing = _granulesManager.GetUserGranuleValues(user.AnUserId)
                    .Where(x => !string.IsNullOrEmpty(x.UserValue))
                    .ToDictionary(x => x.GranuleId, x => x.UserValue);

                // Sends only changes: a new granule with a value, or a known granule whose value
                // differs. Example: stored {1:"A",2:"B"}, model {1:"A",2:"",3:"C",4:""} sends 2:""
                // and 3:"C".
                var values = model.UserGranuleValues.Where(x =>
                    (!existing.ContainsKey(x.GranuleId) && !string.IsNullOrEmpty(x.UserValue))
                    || (existing.ContainsKey(x.GranuleId) && existing.TryGetValue(x.GranuleId, out string v) && v != x.UserValue));
                _granulesManager.SetUserGranules(user.AnUserId, values.ToList());
            }

            return Ok(_mapper.Map<SELTATIXUserCreate>(user));
        }

        [HttpPut]
        [Route("{userName}/Password")]
        public ActionResult<bool> UpdatePassword(string userName, SELTATIXUserSetPasssword model)
        {
            // The route userName and a new password are both required; OldPassword may be empty
            // here and is passed on as is.
            if (string.IsNullOrEmpty(model.NewPassword) || string.IsNullOrEmpty(userName))
            {
                return BadRequest();
            }

            // The paWeb flag cached for this domain and model.UserName goes to ChangePassword
            // alongside model.PaWeb, so it can compare the stored password type with the requested
            // one.
            var cachedPasswordType = _sessionCache
                .Get(User.Claims.Where(c => c.Type == "PantheonWebApiClaim/Domain")
                .Single().Value, model.UserName)
                .paWeb;

            var success = _sqlLoginManager.ChangePassword(
                userName, model.OldPassword, model.NewPassword, model.PaWeb, cachedPasswordType);

            // On success the cache entry is removed and added again with the new password and
            // model.PaWeb, so later lookups see the new credentials rather than the old entry.
            if (success)
            {
                _sessionCache.Remove(User.Claims.Where(c => c.Type == "PantheonWebApiClaim/Domain")
                .Single().Value, model.UserName);

                _sessionCache.GetOrAdd(User.Claims.Where(c => c.Type == "PantheonWebApiClaim/Domain")
                .Single().Value, model.UserName,
                    model.NewPassword, "", "", model.PaWeb);
            }
            else
            {
                // The failure log serializes only the route username and the two paWeb flags (as
                // Item1 to Item3 of the tuple), not the passwords.
                _logger.Log(new LogModelOut
                {
                    UserName = UserClaimsHelper.Username(User),
                    Domain = UserClaimsHelper.Domain(User),
                    Action = "UpdatePassword",
                    Area = (int)Contracts.Enums.LogArea.Security,
                    Message = "Change password error",
                    Status = (int)Contracts.Enums.LogStatus.Error,
                    LogLevel = (int)Microsoft.Extensions.Logging.LogLevel.Error,
                    Request = JsonConvert.SerializeObject((userName, model.PaWeb, cachedPasswordType)),
                });
            }

            // A failed change still returns 200, with false in the body.
            return Ok(success);
        }

        /// <summary>
        /// Returns 404 for an unknown id. Otherwise it returns the mapped user plus its right names
        /// and contact details.
        /// </summary>
        [HttpGet]
        [Route("{id:int}")]
        public ActionResult<SELTATIXUserCreate> GetUser(int id, string permissionsType)
        {
            var user = _tHeSetSubjContactManager.GetById(id);

            if (user == null)
            {
                return NotFound();
            }

            var result = _mapper.Map<SELTATIXUserCreate>(user);
            // Right names are the Function of each claim whose CanDelete is true. The query stays
            // deferred and is enumerated when the response is serialized.
            result.UserRightNames = _authorizationManager.GetClaims(user.AnUserId, permissionsType)
                .Where(c => c.CanDelete)
                .Select(c => c.Function);

            // Contacts are found by the user's subject and AnNo, and their four values are copied
            // onto the result.
            var contacts = _subjectContactAddressManager.GetUserContacts(user.AcSubject, user.AnNo);

            result.Email = contacts.Email;
            result.MfaEmail = contacts.MfaEmail;
            result.Phone = contacts.Phone;
            result.MfaViberPhone = contacts.MfaViberPhone;

            return Ok(result);
        }

        [HttpGet]
        [Route("UserExists/{userName}")]
        public ActionResult UserExists(string userName)
        {
            // Checks only the login, not the contact row: 204 means the login exists and 404 means
            // it does not.
            if (_sqlLoginManager.LoginExists(userName))
            {
                return NoContent();
            }

            return NotFound();
        }

        [HttpGet]
        [Route("ContactData/{worker}")]
        public ActionResult<SELTATIXUserCreate> GetUserContactData(string worker)
        {
            // When no contact matches the worker, the email lookup is skipped and the mapping of
            // the missing user is returned as is.
            var user = _tHeSetSubjContactManager.GetByWorker(worker);

            var result = _mapper.Map<SELTATIXUserCreate>(user);

            if (user != null)
            {
                result.Email = _subjectContactAddressManager.GetUserEmail(user.AcSubject, user.AnNo);
            }

            return result;
        }

        [HttpGet]
        [Route("ContactList")]
        public ActionResult<object> GetContactsBySubject(string subject, string searchTerm)
        {
            // An empty searchTerm keeps every contact; otherwise AcContact must contain the term,
            // compared in lowercase so that "ann" matches "Anna". Only AnQid and AcContact are
            // returned.
            var contacts = _tHeSetSubjContactManager.GetContactsBySubject(subject)
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcContact.ToLower().Contains(searchTerm.ToLower()))
                .Select(x => new { x.AnQid, x.AcContact })
                .ToList();

            return contacts;
        }

        [HttpPost]
        [Route("SaveLanguage")]
        public ActionResult<StatusResponse> SaveLanguage([FromBody] string lang)
        {
            // Lang.Parse runs outside the try, so only errors from saving the language become
            // NotOk.
            Lang.Code code = Lang.Parse(lang);

            try
            {
                _tHeSetSubjContactManager.SaveLanguage(UserClaimsHelper.Id(User), Lang.ToPantheonLang(code));
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch (Exception)
            {
                return StatusResponse.NotOk();
            }
        }

        [HttpGet("get-user-by-qid/{qid}")]
        public string GetUserByQid(int qid)
        {
            // Returns an empty string both when no contact has this qid and when the contact has
            // no username.
            var user = _tHeSetSubjContactManager.GetByQId(qid);

            if (user != null && !string.IsNullOrEmpty(user.AcUserId))
            {
                return user.AcUserId;
            }

            return string.Empty;
        }

        [HttpGet("get-user-licenses/{qid}")]
        public string GetUserLicenses(int qid)
        {
            string response = _tHeSetSubjContactManager.GetUserLicenses(qid);

            return response;
        }

        [HttpGet]
        [Route("GetTPaUsers")]
        public ActionResult<List<PaUser>> GetTPaUsers()
        {
            // ProjectTo builds the PaUser projection into the query itself, and ToList runs it.
            return _mapper.ProjectTo<PaUser>(_tpaUserManager.Get()).ToList();
        }

        [HttpPost("verify-username")]
        public ActionResult<VerifyUsernameResult> GetUserLicenses(VerifyUsernameRequestDto dto)
        {
            return VerifyUsername(dto.Username);
        }

        /// <summary>
        /// Only a user whose contact exists but is inactive can be activated; every other
        /// VerifyUsername outcome is answered with its own error code.
        /// </summary>
        [HttpPost("activate-user")]
        public ActionResult<UserActivateResult> ActivateUser(UserActivateRequestDto dto)
        {
            var verifyUsernameResult = VerifyUsername(dto.Username);
            // Valid means neither a contact nor a login exists for the username, so there is no
            // user to activate.
            if (verifyUsernameResult.Valid)
            {
                return new UserActivateResult() { Username = dto.Username, Error = "USER_NOT_FOUND" };
            }
            switch (verifyUsernameResult.Error)
            {
                case "USER_EXISTS":
                    return new UserActivateResult() { Username = dto.Username, Error = "USER_ALREADY_ACTIVE" };
                case "USER_EXISTS_NOT_ACTIVE":
                    break;
                case "LOGIN_EXISTS_CONNECTION_NOT_APPROVED":
                    return new UserActivateResult() { Username = dto.Username, Error = "LOGIN_EXISTS_NO_USER" };
                default:
                    return new UserActivateResult() { Username = dto.Username, Error = "USER_NOT_ACTIVATED" };
            }

            // Takes the first contact with this username whose AcActive flag is not "T", matching
            // the USER_EXISTS_NOT_ACTIVE case above.
            var qidAndUserId = _tHeSetSubjContactManager.Get()
                .Where(x => x.AcUserId == dto.Username && x.AcActive != "T")
                .Select(x => new { x.AnQid, x.AnUserId }).FirstOrDefault();

            // Saves only after a successful activation. Database access and the role are granted
            // only when the database-level login is missing, so an existing one is left untouched.
            if (_tpaUserManager.ActivateUser(qidAndUserId.AnUserId))
            {
                _unitOfWork.Save();

                if (!_sqlLoginManager.DbLoginExists(dto.Username))
                {
                    _sqlLoginManager.GrantDbAccess(dto.Username);
                    _sqlLoginManager.AddDbRole(dto.Username);
                }

                return new UserActivateResult() { Username = dto.Username, Id = qidAndUserId.AnQid };
            }

            // The failure result still carries the contact's AnQid, so the caller can identify the
            // row.
            return new UserActivateResult() { Username = dto.Username, Id = qidAndUserId.AnQid, Error = "ACTIVATE_USER_FAILED" };
        }

        [HttpPost("set-user-permissions")]
        public ActionResult<UserSetPermissionsRequest> SetUserPermissions(UserSetPermissionsRequest dto)
        {
            // Only the caller whose username claim is "AD" may set permissions; everyone else gets
            // 403, before the body is checked.
            if (UserClaimsHelper.Username(User) != "AD")
            {
                return Forbid();
            }

            if (!dto.UserId.HasValue)
            {
                return BadRequest();
            }

            // Full grants full permissions (true); any other option passes false.
            _authorizationManager.SetPermissionsTo(dto.UserId.Value, dto.SetPermissionsTo == UserPermissionsSettingOption.Full);

            return Ok();
        }

        /// <summary>
        /// Builds the contact for a user. It creates a new row under the company in AcOurCompany
        /// from the first system-parameter row when ContactQId is null or unknown. Otherwise it
        /// overwrites the existing contact's flags, names, tax code, username and subject from the
        /// model.
        /// </summary>
        private THeSetSubjContact SetNewUserContact(SELTATIXUserCreate model, THeSetSubjContact user)
        {
            THeSetSubjContact newUserContact;
            var existingUserContact = _tHeSetSubjContactManager.GetByQId(model.ContactQId);

            if (model.ContactQId == null || existingUserContact == null)
            {
                var defaultSubject = _vpaSysParamManager.Get().Select(c => new { c.AcOurCompany }).FirstOrDefault();

                user.AcSubject = defaultSubject.AcOurCompany;
                newUserContact = _tHeSetSubjContactManager.Create(user);
            }
            else
            {
                existingUserContact.AcActive = BooleanHelper.BooleanToFlag(model.IsActive);
                existingUserContact.AcAdditPersonMark = model.DisplayName;
                existingUserContact.AcCode = model.TaxNumber ?? "";
                existingUserContact.AcWeb = BooleanHelper.BooleanToFlag(model.PaWeb);
                existingUserContact.AcUserId = model.UserName;
                existingUserContact.AcSubject = model.Subject;

                newUserContact = _tHeSetSubjContactManager.Update(existingUserContact);
            }

            return newUserContact;
        }

        /// <summary>
        /// Checks run in a fixed order, and the first match decides: an existing contact is
        /// reported before the login check. Example: an inactive contact whose login also exists
        /// yields USER_EXISTS_NOT_ACTIVE, not LOGIN_EXISTS_CONNECTION_NOT_APPROVED.
        /// </summary>
        private VerifyUsernameResult VerifyUsername(string username)
        {
            var tHeSetSubjContact = _tHeSetSubjContactManager.GetByUsername(username);

            // An AcActive value of "T" marks an active contact; any other value, including null,
            // counts as inactive.
            if (tHeSetSubjContact != null && tHeSetSubjContact.AcActive == "T")
            {
                return new VerifyUsernameResult() { Error = "USER_EXISTS" };
            }
            if (tHeSetSubjContact != null && tHeSetSubjContact.AcActive != "T")
            {
                return new VerifyUsernameResult() { Error = "USER_EXISTS_NOT_ACTIVE" };
            }

            if (_sqlLoginManager.LoginExists(username))
            {
                return new VerifyUsernameResult() { Error = "LOGIN_EXISTS_CONNECTION_NOT_APPROVED" };
            }

            return new VerifyUsernameResult() { Valid = true };
        }

        /// <summary>
        /// Syncs the user's first contact of each of four AcType codes with the model: "E" email,
        /// "@" MFA email, "F" phone, "V" Viber phone. Every type stores its value in AcPhone.
        /// </summary>
        private void CreateOrUpdateContacts(SELTATIXUserCreate model, THeSetSubjContact user)
        {
            var contacts = _subjectContactAddressManager.GetSubjContacts(user.AcSubject, user.AnNo);
            var userEmail = contacts.FirstOrDefault(x => x.AcType == "E");
            var userMfaEmail = contacts.FirstOrDefault(x => x.AcType == "@");
            var usePhone = contacts.FirstOrDefault(x => x.AcType == "F");
            var userMfaPhone = contacts.FirstOrDefault(x => x.AcType == "V");

            // A contact is created only when none exists and the model value is non-empty; an
            // existing contact is updated even to an empty or null value.
            if (userEmail == null && !string.IsNullOrEmpty(model.Email))
            {
                userEmail = _subjectContactAddressManager.CreateEmailObjectWithUser(user, model.Email);
                _subjectContactAddressManager.Create(userEmail, UserClaimsHelper.Id(User));
                // New email contacts are saved at once, while phone creates and all updates wait
                // for the caller's later _unitOfWork.Save().
                _unitOfWork.Save();
            }
            else if (userEmail != null)
            {
                userEmail.AcPhone = model.Email;
                _subjectContactAddressManager.Update(userEmail, UserClaimsHelper.Id(User));
            }

            if (userMfaEmail == null && !string.IsNullOrEmpty(model.MfaEmail))
            {
                userMfaEmail = _subjectContactAddressManager.CreateMfaEmailObjectWithUser(user, model.MfaEmail);
                _subjectContactAddressManager.Create(userMfaEmail, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
            }
            else if (userMfaEmail != null)
            {
                userMfaEmail.AcPhone = model.MfaEmail;
                _subjectContactAddressManager.Update(userMfaEmail, UserClaimsHelper.Id(User));
            }

            if (usePhone == null && !string.IsNullOrEmpty(model.Phone))
            {
                usePhone = _subjectContactAddressManager.CreatePhoneObjectWithUser(user, model.Phone);
                _subjectContactAddressManager.Create(usePhone, UserClaimsHelper.Id(User));
            }
            else if (usePhone != null)
            {
                usePhone.AcPhone = model.Phone;
                _subjectContactAddressManager.Update(usePhone, UserClaimsHelper.Id(User));
            }

            if (userMfaPhone == null && !string.IsNullOrEmpty(model.MfaViberPhone))
            {
                userMfaPhone = _subjectContactAddressManager.CreateViberPhoneObjectWithUser(user, model.MfaViberPhone);
                _subjectContactAddressManager.Create(userMfaPhone, UserClaimsHelper.Id(User));
            }
            else if (userMfaPhone != null)
            {
                userMfaPhone.AcPhone = model.MfaViberPhone;
                _subjectContactAddressManager.Update(userMfaPhone, UserClaimsHelper.Id(User));
            }
        }
    }
}
