/*
 * Serves GET api/v2/current-user by building a profile of the signed-in caller from their claims
 * and several data managers. The caller's claim id must match a system user row; if it doesn't,
 * the action returns null and runs no further lookups. Otherwise it asks the remote client which
 * database user comes first for the caller's domain, reads the preferred language with a
 * configured fallback, projects the matching employee record and checks the sysadmin role. All of
 * these are combined into one CurrentUser.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using SELTATIX.Exports;
using System.Linq.Expressions;
using SELTATIX.Contracts.Enums;
using SELTATIX.ObvoVo;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [Route("api/v2/current-user")]
    public class CurrentUserV2Controller : ControllerBase
    {
        /// <summary>
        /// Supplies the remote API URL for the first-user check and the fallback language code.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly ITalvaNixClient _talvaNix;
        private readonly ISessionCache _sessionCache;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly ISysUserManager _userManager;
        private readonly ITHeSetSubjContactManager _tHeSetSubjContactManager;
        private readonly IPPAGetSrvRoleMemberManager _pPAGetSrvRoleMemberManager;

        public CurrentUserV2Controller(
            IOptions<AppSettings> appSettings,
            ISessionCache sessionCache,
            ISysUserManager userManager,
            IThrPrsnManager thrPrsnManager,
            ITalvaNixClient talvaNix,
            ITHeSetSubjContactManager tHeSetSubjContactManager,
            IPPAGetSrvRoleMemberManager pPAGetSrvRoleMemberManager,
            IUserAuthV2Service userAuth
            )
        {
            _appSettings = appSettings.Value;
            _sessionCache = sessionCache;
            _userManager = userManager;
            _thrPrsnManager = thrPrsnManager;
            _talvaNix = talvaNix;
            _tHeSetSubjContactManager = tHeSetSubjContactManager;
            _pPAGetSrvRoleMemberManager = pPAGetSrvRoleMemberManager;
        }


        [HttpGet]
        public async Task<CurrentUser> GetCurrentUser()
        {
            // The claim id is the key for every lookup below, each matched on AnUserId.
            var userId = UserClaimsHelper.Id(User);

            var sysUser = _userManager
                .Get()
                .Where(x => x.AnUserId == userId)
                .Select(x => new { UserQid = x.AnQId })
                .FirstOrDefault();

            // Without a system user row the action returns null before the remote call and the
            // other queries run.
            if (sysUser == null) return null;

            var isFirstActiveUser = false;
            try
            {
                // Any exception from the remote call is swallowed and counts as not first, so the
                // profile still loads. Otherwise the result must equal the username claim exactly.
                var firstActiveUser = await _talvaNix.GetDatabaseUser(UserClaimsHelper.Domain(User), _appSettings.TaldalixTalvaNixApiUrl);
                isFirstActiveUser = firstActiveUser == UserClaimsHelper.Username(User);
            }
            catch(Exception) { isFirstActiveUser = false; }

            var userSubject = _tHeSetSubjContactManager
                .Get()
                .Where(x => x.AnUserId == userId)
                .Select(x => x.AcLangId)
                .FirstOrDefault();

            Lang.Code language;
            // A missing contact row gives a null code, and a code that doesn't parse also fails
            // here; in both cases the language falls back to the DefaultLanguage setting.
            if (!Lang.TryParse(userSubject, out language))
                language = Lang.Parse(_appSettings.DefaultLanguage);

            // SingleOrDefault leaves Employee null when no person row exists, and throws if two
            // rows share the user id.
            var employee = _thrPrsnManager
                .Get()
                .Where(e => e.AnUserId == userId)
                .Select(w => new CurrentUserEmployee()
                {
                    WorkerCode = w.AcWorker,
                    FirstName = w.AcName,
                    LastName = w.AcSurname
                })
                .SingleOrDefault();

            // The role is checked by the username claim, not by the numeric id.
            var isAdmin = _pPAGetSrvRoleMemberManager.HasRole(UserClaimsHelper.Username(User), "sysadmin");

            var currentUser = new CurrentUser
            {
                Id = userId,
                Username = UserClaimsHelper.Username(User),
                Domain = UserClaimsHelper.Domain(User),
                Language = language.ToString(),
                IsFirstUser = isFirstActiveUser,
                IsAdmin = isAdmin,
                Employee = employee
            };
            return currentUser;
        }
    }
}
