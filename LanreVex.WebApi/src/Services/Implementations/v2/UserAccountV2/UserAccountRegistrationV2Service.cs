/*
 * Registers a new user account through a fixed sequence: contact, password and tax-id checks,
 * login availability, optional SQL login creation, database access grants, user record creation,
 * security setup and, for newly created logins, host-user registration. CreateUser drives the
 * sequence and stops at the first failing step, returning a UserAccountActionResult with an error
 * code. The step helpers CreateNewSqlLogin, SetupDbAccess, CreateUserAccount, SetupUserSecurity
 * and RegisterHostUser catch their own exceptions and report failure as false or null. Once this
 * request has created a SQL login, each later failure deletes it again through
 * RevertCreatedSqlLogin. Errors go through LogError, which tags entries with the caller's user
 * name and domain from the current HTTP principal.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Security.Claims;

namespace LanreVex.WebApi.Services.Implementations.v2.UserAccountV2
{
    public class UserAccountRegistrationV2Service : IUserAccountRegistrationV2Service
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IUserManager _userManager;
        private readonly ISiteManager _siteManager;
        private readonly ISqlLoginManager _sqlLoginManager;
        private readonly ITPaSeltatixHostUsersManager _hostUsersManager;
        private readonly ITHeSetSubjContactManager _setSubjContactManager;
        private readonly IUserAccountV2Service _userService;
        private readonly IUserAccountSecurityV2Service _userSecurityService;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ILogger<UserAccountRegistrationV2Service> _logger;

        /// <summary>
        /// Principal of the current HTTP request, read on each use, so LogError and
        /// RegisterHostUser need an active HttpContext carrying the caller's claims.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

        public UserAccountRegistrationV2Service(
            IUnitOfWork unitOfWork,
            IUserManager userManager,
            ISiteManager siteManager,
            ISqlLoginManager sqlLoginManager,
            ITPaSeltatixHostUsersManager hostUsersManager,
            ITHeSetSubjContactManager setSubjContactManager,
            IUserAccountV2Service userService,
            IUserAccountSecurityV2Service userSecurityService,
            IHttpContextAccessor httpContextAccessor,
            ILogger<UserAccountRegistrationV2Service> logger)
        {
            _unitOfWork = unitOfWork;
            _userManager = userManager;
            _siteManager = siteManager;
            _sqlLoginManager = sqlLoginManager;
            _hostUsersManager = hostUsersManager;
            _setSubjContactManager = setSubjContactManager;
            _userService = userService;
            _userSecurityService = userSecurityService;
            _httpContextAccessor = httpContextAccessor;
            _logger = logger;
        }

        /// <summary>
        /// The checks in steps 1 to 3 and the availability check in step 4 have no side effects, so
        /// failing there needs no rollback. The first side effect is the optional SQL login in step
        /// 4, and each failure from step 5 on reverts it. On success the result payload carries the
        /// new user's AnQid.
        /// </summary>
        public UserAccountActionResult CreateUser(UserAccountCreate dto)
        {
            // Declared outside the try so the catch block can tell whether step 4 ran and whether
            // it created a login that must be deleted.
            UserAccountLoginAvailabilityVerification loginAvailability = null;

            try
            {
                // 1. Verificar posibilidad de asociar el Usuario a su Contacto u existencia de un Usuario asociado al mismo
                string contactVerification = _userService.VerifyUserContactAvailable(dto.ContactQId);
                // A non-empty result is the username already linked to this contact, and it is
                // returned to the caller in the error payload.
                if (!string.IsNullOrEmpty(contactVerification))
                {
                    LogError(action: nameof(CreateUser) + ".UserContactTakenError", $"ContactQId {dto.ContactQId} is already associated with another user.", WithoutPassword(dto));
                    return new UserAccountActionResult(false, error: "UserContactTakenError", new { Username = contactVerification });
                }

                // 2. Verificar complejidad de la Password indicada para el Login
                UserAccountPasswordVerificationResult passwordVerification = _userSecurityService.VerifyPassword(dto.Password);
                if (!passwordVerification.Valid)
                {
                    LogError(action: nameof(CreateUser) + ".PasswordInvalidError", $"Provided password does not meet complexity requirements.", new { dto.Username });
                    return new UserAccountActionResult(false, error: "PasswordInvalidError", passwordVerification);
                }

                // 3. Verificar complejidad del TaxId proveeido
                bool taxIdIsValid = _userService.VerifyTaxId(dto.TaxId);
                if (!taxIdIsValid)
                {
                    LogError(action: nameof(CreateUser) + ".TaxIdInvalidError", $"Provided TaxId {dto.TaxId} is invalid.", new { dto.Username, dto.TaxId });
                    return new UserAccountActionResult(false, error: "TaxIdInvalidError", null);
                }

                // 4. Verificar y/o Crear Login
                loginAvailability = VerifyLoginAvailable(dto.Username, dto.CanConnectToExistingSqlLogin);
                if (!loginAvailability.Valid)
                {
                    LogError(action: nameof(CreateUser) + ".LoginNotAvailableError", $"Provided username {dto.Username} is not available. Error: {loginAvailability.Error}", new { dto.Username, dto.CanConnectToExistingSqlLogin });
                    // The error code comes straight from the username verifier, for example
                    // LoginAlreadyExists when the login exists and reuse was not allowed.
                    return new UserAccountActionResult(false, error: loginAvailability.Error, null);
                }

                // Creation is skipped when an existing login is reused (CreateSqlLogin false). A
                // failed creation needs no revert because nothing was created.
                if (loginAvailability.CreateSqlLogin && !CreateNewSqlLogin(dto.Username, dto.Password, isPaWeb: false))
                {
                    LogError(action: nameof(CreateUser) + ".SqlLoginCreationError", $"Failed to create SQL login for username {dto.Username}.", WithoutPassword(dto));
                    return new UserAccountActionResult(false, error: "UserAccountLoginCreationError", null);
                }

                // 5. Asignar permisos del Login
                if (!SetupDbAccess(dto.Username))
                {
                    LogError(action: nameof(CreateUser) + ".DbAccessSetupError", $"Failed to setup DB access for username {dto.Username}.", WithoutPassword(dto));
                    // Passing CreateSqlLogin makes the revert do nothing for a reused login, so a
                    // login that existed before the request is not deleted.
                    RevertCreatedSqlLogin(dto.Username, loginAvailability.CreateSqlLogin);
                    return new UserAccountActionResult(false, error: "UserAccountSetupDbAccessError", null);
                }

                // 6. Crear Usuario y asociar al Contacto
                THeSetSubjContact user = CreateUserAccount(dto);
                if (user is null)
                {
                    LogError(action: nameof(CreateUser) + ".UserAccountCreationError", $"Failed to create user account for username {dto.Username}.", WithoutPassword(dto));
                    RevertCreatedSqlLogin(dto.Username, loginAvailability.CreateSqlLogin);
                    return new UserAccountActionResult(false, error: "UserAccountCreateError", null);
                }

                // 7. Setear seguridad y extensiones de permisos (grupos, categorias)
                if (!SetupUserSecurity(dto, user))
                {
                    LogError(action: nameof(CreateUser) + ".UserAccountSetupSecurityError", $"Failed to setup security for user account {dto.Username}.", WithoutPassword(dto));
                    RevertCreatedSqlLogin(dto.Username, loginAvailability.CreateSqlLogin);
                    return new UserAccountActionResult(false, error: "UserAccountSetupSecurityError", null);
                }

                // 8. Registrar aplicación en Master y usuario asociado para que pueda acceder a la aplicación Web
                if (loginAvailability.CreateSqlLogin && !RegisterHostUser(user.AcUserId))
                {
                    LogError(action: nameof(CreateUser) + ".HostUserRegistrationError", $"Failed to register host user for username {dto.Username}.", WithoutPassword(dto));
                    RevertCreatedSqlLogin(dto.Username, loginAvailability.CreateSqlLogin);
                    return new UserAccountActionResult(false, error: "UserAccountHostUserError", null);
                }

                return new UserAccountActionResult(true, error: null, new { AnQid = user.AnQid });
            }
            catch (Exception ex)
            {
                // Non-null means step 4 completed, so a login created by this request may exist
                // and has to be deleted.
                if (loginAvailability != null)
                    RevertCreatedSqlLogin(dto.Username, loginAvailability.CreateSqlLogin);
                LogError(action: nameof(CreateUser), loginAvailability != null ? ex.Message + ". SQL Login created but reverted." : ex.Message, WithoutPassword(dto));
                return new UserAccountActionResult(false, error: "UserAccountCreateError", null);
            }
        }

        /// <summary>
        /// Returns Valid with CreateSqlLogin true when the verifier returns null or reports the
        /// username as valid. Example: the login already exists and canConnectToExistingSqlLogin is
        /// true, giving Valid true and CreateSqlLogin false, so CreateUser reuses the login without
        /// creating, reverting or host-registering it. With the flag false the result is Valid
        /// false with Error LoginAlreadyExists.
        /// </summary>
        private UserAccountLoginAvailabilityVerification VerifyLoginAvailable(string username, bool canConnectToExistingSqlLogin)
        {
            var loginAvailability = new UserAccountLoginAvailabilityVerification { Valid = true, CreateSqlLogin = true, Error = "" };
            var createLoginVerification = _userSecurityService.VerifyUsername(username);
            if (createLoginVerification is not null && !createLoginVerification.Valid)
            {
                // Vemos caso especial, el login ya existe y vamos a usarlo igual para el usuario
                if (createLoginVerification.Error == "LoginAlreadyExists" && canConnectToExistingSqlLogin == true) 
                {
                    // Error is left unset here; CreateUser reads Error only when Valid is false.
                    return new UserAccountLoginAvailabilityVerification { Valid = true, CreateSqlLogin = false };
                }
                return new UserAccountLoginAvailabilityVerification { Valid = false, CreateSqlLogin = true, Error = createLoginVerification.Error };
            }
            return loginAvailability;
        }

        /// <summary>
        /// Turns login creation into a boolean for CreateUser. isPaWeb is passed straight to the
        /// login manager, and CreateUser passes false.
        /// </summary>
        private bool CreateNewSqlLogin(string username, string password, bool isPaWeb)
        {
            try
            {
                _sqlLoginManager.Add(username, password, isPaWeb);
                return true;
            }
            catch (Exception ex)
            {
                LogError(nameof(CreateNewSqlLogin), ex.Message, new { username, isPaWeb });
                return false;
            }
        }

        /// <summary>
        /// Grants database access before adding the role. If the grant throws, the role is not
        /// attempted and the method returns false, which makes CreateUser revert the login.
        /// </summary>
        private bool SetupDbAccess(string username)
        {
            try
            {
                _sqlLoginManager.GrantDbAccess(username);
                _sqlLoginManager.AddDbRole(username);
                return true;
            }
            catch (Exception ex)
            {
                LogError(nameof(SetupDbAccess), ex.Message, new { username });
                return false;
            }
        }

        /// <summary>
        /// Saves the user, reads it back by username to get the stored entity, saves its contacts,
        /// then commits the unit of work. Any exception returns null, which CreateUser treats as a
        /// failed step 6.
        /// </summary>
        private THeSetSubjContact CreateUserAccount(UserAccountCreate dto)
        {
            try
            {
                _userManager.SaveUser(new SELTATIXUserCreate
                {
                    ContactQId = dto.ContactQId,
                    UserName = dto.Username,
                    IsActive = dto.IsActive,
                    DisplayName = dto.DisplayName,
                    Subject = dto.SubjectId,
                    Name = dto.FirstName,
                    Surname = dto.LastName,
                    UserLicence = dto.Licences
                });
                // The entity read here supplies the AnUserId, AcUserId and AnQid that the later
                // steps and the success result use.
                var user = _setSubjContactManager.GetByUsername(dto.Username); 

                _userService.SaveUserContacts(dto, user);

                // Runs after SaveUserContacts, so an exception in either save call skips this
                // commit and the method returns null.
                _unitOfWork.Save();
                return user;
            }
            catch (Exception ex)
            {
                LogError(nameof(CreateUserAccount), ex.Message, WithoutPassword(dto));
                return null;
            }
        }

        /// <summary>
        /// Receives the create request as a UserAccountSave. It first sets the permission mode for
        /// the user's AnUserId, then saves the granules. Any exception is logged with the DTO and
        /// the user id and reported as false.
        /// </summary>
        private bool SetupUserSecurity(UserAccountSave dto, THeSetSubjContact user)
        {
            try
            {
                _userSecurityService.SetupUserPermissions(user.AnUserId, dto.PermissionsMode);
                _userSecurityService.SaveUserGranules(dto, user);
                return true;
            }
            catch (Exception ex)
            {
                LogError(nameof(SetupUserSecurity), ex.Message, new { dto, UserAnUserId = user.AnUserId });
                return false;
            }
        }

        private bool RegisterHostUser(string username)
        {
            try
            {
                // Single throws unless the principal has exactly one domain claim. That exception,
                // or a null site, is caught below and turns into false. The site's database,
                // server and country are stored with the host user.
                var site = _siteManager.FindByDomainName(User.Claims.Where(c => c.Type == "PantheonWebApiClaim/Domain").Single().Value);
                _hostUsersManager.Add(username, site.DatabaseName, site.ServerName, site.Country);
                // Host user changes are persisted by the host users manager itself, separately
                // from the unit of work committed in CreateUserAccount.
                _hostUsersManager.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                LogError(nameof(RegisterHostUser), ex.Message, new { username });
                return false;
            }
        }

        /// <summary>
        /// Deletes the login only when loginCreated is true, so a login that existed before the
        /// request stays in place. Exceptions from Delete are not caught here and propagate to the
        /// caller.
        /// </summary>
        private void RevertCreatedSqlLogin(string username, bool loginCreated)
        {
            if (loginCreated)
                _sqlLoginManager.Delete(username);
        }

        /// <summary>
        /// Serializes the DTO to a JSON object and removes the Password property, so error logs
        /// carry the request without the password. Returns null for a null DTO.
        /// </summary>
        private static object WithoutPassword(UserAccountCreate dto)
        {
            if (dto is null)
                return null;
            var payload = JObject.FromObject(dto);
            payload.Remove(nameof(UserAccountCreate.Password));
            return payload;
        }

        /// <summary>
        /// Builds one error log entry with the class name prefixed to Action, so
        /// CreateUser.PasswordInvalidError becomes
        /// UserAccountRegistrationV2Service.CreateUser.PasswordInvalidError. The payload is
        /// serialized to JSON into Request, or Request stays null when there is no payload. User
        /// name and domain come from the current principal.
        /// </summary>
        private void LogError(string action, string message, object payload = null)
        {
            _logger.Log(new LogModelOut
            {
                UserName = User.Username(),
                Domain = User.Domain(),
                Action = $"{nameof(UserAccountRegistrationV2Service)}.{action}",
                Area = (int)LogAreaType.API,
                Message = message,
                Status = (int)LogStatusType.Error,
                LogLevel = (int)LogLevel.Error,
                Request = payload is not null ? JsonConvert.SerializeObject(payload) : null
            });
        }
    }
}
