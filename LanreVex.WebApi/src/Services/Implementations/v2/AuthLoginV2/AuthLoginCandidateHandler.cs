/*
 * Builds an AuthUserCandidate for a login attempt. GetAuthCandidate loads the user row matching
 * the requested user name and maps it to a candidate, and each Set method then fills one more
 * property on that same object. No Set method calls another, so the order is free, but several
 * read AnUserId or AcUserId from the candidate. SetIsFirstUser and SetIsDemo read Domain, which
 * GetAuthCandidate does not fill. Failures in GetAuthCandidate (other than rethrown SQL errors)
 * and in SetIsFirstUser are logged through the owning AuthLoginV2Service instead of being thrown.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts.Enums;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Implementations.v2.AuthLoginV2
{
    public class AuthLoginCandidateHandler
    {
        /// <summary>
        /// Owning login service, used here only for its LogError method.
        /// </summary>
        private readonly AuthLoginV2Service _context;
        private readonly AppSettings _appSettings;
        private readonly ISysUserManager _userManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly IPPAGetSrvRoleMemberManager _pPAGetSrvRoleMemberManager;
        private readonly ITalvaNixClient _talvaNix;
        private readonly ITHeSetSubjContactManager _tHeSetSubjContactManager;

        /// <summary>
        /// A domain is demo when it ends with this suffix after upper-casing, so "x_test_seltatix"
        /// counts.
        /// </summary>
        private const string DEMO_DOMAIN_ENDS_WITH = "TEST_SELTATIX";

        public AuthLoginCandidateHandler(AuthLoginV2Service context, AppSettings appSettings, ISysUserManager userManager, IThrPrsnManager thrPrsnManager, IDocumentTypeManager documentTypeManager, IPPAGetSrvRoleMemberManager pPAGetSrvRoleMemberManager, ITalvaNixClient talvaNix, ITHeSetSubjContactManager tHeSetSubjContactManager)
        {
            _context = context;
            _appSettings = appSettings;
            _userManager = userManager;
            _thrPrsnManager = thrPrsnManager;
            _documentTypeManager = documentTypeManager;
            _pPAGetSrvRoleMemberManager = pPAGetSrvRoleMemberManager;
            _talvaNix = talvaNix;
            _tHeSetSubjContactManager = tHeSetSubjContactManager;
        }

        /// <summary>
        /// Maps the user row whose AcUserId equals dto.Username to a candidate inside the query, so
        /// only the listed columns and the two navigation values are read. It returns null when no
        /// user matches. SQL error 18456 becomes a LoginFailed candidate and other SQL errors are
        /// rethrown. Any other exception is logged and returned as an Error candidate, including
        /// the one SingleOrDefault throws when two users match.
        /// </summary>
        public AuthUserCandidate GetAuthCandidate(AuthLoginRequestV2 dto)
        {
            try
            {
                return _userManager.Get()
                .Select(x => new AuthUserCandidate
                {
                    AcUserId = x.AcUserId,
                    AnUserId = x.AnUserId,
                    AcWorker = x.AcWorker,
                    IsActive = x.AcActive == "T" || x.AcActive == "Y" || x.AcActive == "D",
                    AcLicDataBase = x.THeSetSubjContactNavigation.AcLicDataBase,
                    AcWeb = x.AnUser.AcWeb,
                    AnQId = x.AnQId
                })
                .SingleOrDefault(u => u.AcUserId == dto.Username);
            }
            catch (SqlException e)
            {
                if (e.Number == 18456) //Login failed (user name ,password pair is incorrect)
                {
                    return new AuthUserCandidate(false, status: AuthUserCandidateStatus.LoginFailed, errorMessage: e.Message);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception e)
            {
                _context.LogError(nameof(GetAuthCandidate), e.Message, dto, dto.Username, dto.Domain);
                return new AuthUserCandidate(false, status: AuthUserCandidateStatus.Error, errorMessage: e.Message);
            }
        }

        /// <summary>
        /// Returns null when the user has no worker row; SingleOrDefaultAsync throws if more than
        /// one row has this AnUserId.
        /// </summary>
        public async Task<CurrentUserEmployee> GetEmployeeForUser(int userId)
        {
            var employee = await _thrPrsnManager.Get().
                Where(e => e.AnUserId == userId).
                Select(w => new CurrentUserEmployee { WorkerCode = w.AcWorker, FirstName = w.AcName, LastName = w.AcSurname }).
                SingleOrDefaultAsync();

            return employee;
        }

        public async Task SetEmployee(AuthUserCandidate candidate)
        {
            candidate.Employee = await GetEmployeeForUser(candidate.AnUserId);
        }

        public async Task SetManufacturingType(AuthUserCandidate candidate)
        {
            // Only work-order document types marked S or M are read. Both letters present gives
            // "X", and one kind alone gives that letter, so [M, M] gives "M". With no rows,
            // ManufacturingType keeps whatever value it had.
            var types = await _documentTypeManager.GetWorkOrdersDocumentTypes()
                .Where(x => x.AcProdWotype == "S" || x.AcProdWotype == "M")
                .Select(x => x.AcProdWotype)
                .ToListAsync();

            if (types.Any())
            {
                candidate.ManufacturingType = (types.Contains("S") && types.Contains("M")) ? "X" : types.FirstOrDefault();
            }
        }

        public void SetIsAdminRole(AuthUserCandidate candidate)
        {
            candidate.IsAdmin = _pPAGetSrvRoleMemberManager.HasRole(candidate.AcUserId, "sysadmin");
        }

        /// <summary>
        /// Asks the TalvaNix service for the database user of the candidate's domain. The candidate
        /// is marked first user only when that id equals AcUserId exactly, since string equality is
        /// ordinal and case-sensitive. Any failure is logged and swallowed, leaving IsFirstUser
        /// unchanged so the login can continue.
        /// </summary>
        public async Task SetIsFirstUser(AuthUserCandidate candidate)
        {
            try
            {
                string firstUserId = await _talvaNix.GetDatabaseUser(candidate.Domain, _appSettings.TaldalixTalvaNixApiUrl);
                candidate.IsFirstUser = firstUserId == candidate.AcUserId;
            }
            catch (Exception e)
            {
                _context.LogError(nameof(SetIsFirstUser), e.Message, new { anUserId = candidate.AnUserId }, candidate.AcUserId, candidate.Domain);
            }
        }

        public async Task SetUserLanguage(AuthUserCandidate candidate)
        {
            // Takes the language id from the user's first contact row; with no row
            // FirstOrDefaultAsync yields null, which falls to the default below.
            var langIdStr = await _tHeSetSubjContactManager.Get().
                Where(q => q.AnUserId == candidate.AnUserId).
                Select(x => x.AcLangId).
                FirstOrDefaultAsync();

            // A stored id that parses sets LanguageId. Only a missing or unparsable
            // one is replaced by the configured default.
            if (!Lang.TryParse(langIdStr, out var lang))
            {
                var defLang = Lang.Parse(_appSettings.DefaultLanguage);
                candidate.LanguageId = defLang.ToString();
            }
            else
            {
                candidate.LanguageId = lang.ToString();
            }
        }

        public void SetIsDemo(AuthUserCandidate candidate)
        {
            // A null or empty Domain gives false; otherwise the upper-cased domain must end with
            // the suffix, so "ACME" gives false.
            candidate.IsDemo = !String.IsNullOrEmpty(candidate.Domain) ? candidate.Domain.ToUpper().EndsWith(DEMO_DOMAIN_ENDS_WITH) : false;
        }

        public void SetLicences(AuthUserCandidate candidate, List<UserLicence> licences)
        {
            // Stores the given list reference as is; a null list is stored as null.
            candidate.Licences = licences;
        }
    }
}
