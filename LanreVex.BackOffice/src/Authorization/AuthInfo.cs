using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebClient.PantheonApi.Interfaces;
using Newtonsoft.Json;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Authorization
{
    /// <summary>
    /// The signed-in user's rights: the permission functions the WebApi gives for the user, the
    /// granules and document type security (cached per domain and user in AuthInfoCache) and
    /// the claims of the cookie. "Own" rules (HRKEDLVC…) apply to the user's own worker record,
    /// the others' rules (HRKEDELAVCI…) to everyone else's.
    /// </summary>
    public class AuthInfo : IAuthInfo
    {
        private readonly IPantheonApiUserClient _userClient;
        private readonly IPantheonApiGranulesClient _granulesClient;
        private readonly IPantheonApiDocumentTypeClient _documentTypeClient;
        private string _token;
        private int? _userId;
        private List<PaUserAuthentication> _authentications;

        public AuthInfo(IPantheonApiUserClient userClient, IPantheonApiGranulesClient granulesClient, IPantheonApiDocumentTypeClient documentTypeClient)
        {
            _userClient = userClient;
            _granulesClient = granulesClient;
            _documentTypeClient = documentTypeClient;
        }

        private static ClaimsIdentity Identity => Thread.CurrentPrincipal?.Identity as ClaimsIdentity;
        private static string Claim(string type) => Identity?.FindFirst(type)?.Value;
        private string Token => _token ?? CurrentUser.PantheonWebApiToken;
        private int UserId => _userId ?? CurrentUser.Id;
        private static string UserKey => CurrentUser.UserName;
        private static string DomainKey => CurrentUser.DomainName?.ToUpper();

        public List<PaUserAuthentication> Authentications
        {
            get
            {
                if (_authentications == null)
                {
                    _authentications = string.IsNullOrEmpty(Token) ? new List<PaUserAuthentication>()
                        : Task.Run(async () => await _userClient.GetUserPermissions(Token, UserId)).Result ?? new List<PaUserAuthentication>();
                }
                return _authentications;
            }
        }

        public List<DocTypeSecurityModel> DocumentTypePermissions
        {
            get
            {
                var domain = AuthInfoCache.DomainsCache.GetOrAdd(DomainKey ?? string.Empty, d => new DomainAuthCache { Domain = d });
                var user = UserKey ?? string.Empty;
                if (!domain.UsersCacheDocTypeSecurity.TryGetValue(user, out var entry))
                {
                    entry = new UserAuthCacheDocTypeSecurity { User = user, Domain = domain.Domain };
                    entry.DocTypeSecurity = string.IsNullOrEmpty(Token) ? new List<DocTypeSecurityModel>()
                        : Task.Run(async () => await _documentTypeClient.GetAuthDocumentTypes(Token)).Result ?? new List<DocTypeSecurityModel>();
                    domain.UsersCacheDocTypeSecurity[user] = entry;
                }
                return entry.DocTypeSecurity;
            }
        }

        public List<PaGranule> GranulesList
        {
            get
            {
                if (!HasGranules(UserKey, DomainKey))
                {
                    InitGranules(UserKey, DomainKey, string.IsNullOrEmpty(Token) ? new List<PaGranule>()
                        : Task.Run(async () => await _granulesClient.GetByIdAsync(Token, UserId)).Result ?? new List<PaGranule>());
                }
                return AuthInfoCache.DomainsCache[DomainKey ?? string.Empty].UsersCacheGranules[UserKey ?? string.Empty].Granules;
            }
        }

        /// <summary>The person settings stored at sign-in (leader-only limits).</summary>
        public UserPersonSetting UserPersonSettings
        {
            get
            {
                var json = Claim("BoClaim/UserPersonSetting");
                return string.IsNullOrEmpty(json) ? new UserPersonSetting() : JsonConvert.DeserializeObject<UserPersonSetting>(json);
            }
        }

        public void InitGranules(string user, string domain, List<PaGranule> granules)
        {
            var domainCache = AuthInfoCache.DomainsCache.GetOrAdd(domain ?? string.Empty, d => new DomainAuthCache { Domain = d });
            domainCache.UsersCacheGranules[user ?? string.Empty] = new UserAuthCacheGranules { User = user, Domain = domain, Granules = granules };
        }

        public void SetCredentials(string token, int userId)
        {
            SetToken(token);
            SetUserId(userId);
        }

        public IEnumerable<PaUserAuthentication> Roles() => Authentications;

        public bool HasRole(string role) => Identity != null && Identity.HasClaim(ClaimTypes.Role, role);

        public string WorkerCode() => Claim("BoClaim/EmployeeId");

        public string EmployeeId() => Claim("BoClaim/EmployeeId");

        public string DisplayName() => Claim("BoClaim/DisplayName");

        public void SetToken(string token)
        {
            _token = token;
            _authentications = null;
        }

        public void SetUserId(int userId)
        {
            _userId = userId;
            _authentications = null;
        }

        private PaUserAuthentication Permission(string permission) => Authentications.FirstOrDefault(a => a.Function == permission);

        /// <summary>
        /// A date older than the permission's days for change may not be changed any more; 0 days
        /// means no limit.
        /// </summary>
        private static bool InChangePeriod(PaUserAuthentication permission, DateTime? date) =>
            date == null || permission.DaysForChange <= 0 || date.Value.Date >= DateTime.Today.AddDays(-permission.DaysForChange);

        public bool CanAccess(string permission)
        {
            var p = Permission(permission);
            return p != null && (p.CanSelect || p.CanUpdate || p.CanDelete);
        }

        public bool CanSelect(string permission) => Permission(permission)?.CanSelect == true;

        public bool CanUpdate(string permission, DateTime? date = null)
        {
            var p = Permission(permission);
            return p != null && p.CanUpdate && InChangePeriod(p, date);
        }

        public bool CanDelete(string permission, DateTime? date = null)
        {
            var p = Permission(permission);
            return p != null && p.CanDelete && InChangePeriod(p, date);
        }

        private bool HasLevel(string permission, PermissionLevel level)
        {
            switch (level)
            {
                case PermissionLevel.Read:
                case PermissionLevel.OwnerRead:
                    return CanSelect(permission);
                case PermissionLevel.Write:
                case PermissionLevel.OwnerWrite:
                    return CanUpdate(permission);
                default:
                    return CanDelete(permission);
            }
        }

        public bool DocTypeCanAccess(string docType, PermissionLevel level)
        {
            var permissions = DocumentTypePermissions.FirstOrDefault(x => x.DocType == docType);
            if (permissions == null)
            {
                return false;
            }
            switch (level)
            {
                case PermissionLevel.Read: return permissions.CanSelect;
                case PermissionLevel.Write: return permissions.CanUpdate;
                case PermissionLevel.Delete: return permissions.CanDelete;
                case PermissionLevel.OwnerRead: return permissions.CanOwnerSelect;
                case PermissionLevel.OwnerWrite: return permissions.CanOwnerUpdate;
                default: return permissions.CanOwnerDelete;
            }
        }

        public bool HasGranules() => Claim("BoClaim/HasGranules") == true.ToString();

        public bool HasGranules(string user, string domain) =>
            AuthInfoCache.DomainsCache.TryGetValue(domain ?? string.Empty, out var domainCache)
            && domainCache.UsersCacheGranules.TryGetValue(user ?? string.Empty, out var userCache)
            && userCache.Granules.Any();

        public void ClearUserCache()
        {
            if (AuthInfoCache.DomainsCache.TryGetValue(DomainKey ?? string.Empty, out var domainCache))
            {
                domainCache.UsersCacheGranules.TryRemove(UserKey ?? string.Empty, out _);
                domainCache.UsersCacheDocTypeSecurity.TryRemove(UserKey ?? string.Empty, out _);
            }
        }

        /// <summary>Drops the entries older than a sign-in lasts (TokenValidityHours).</summary>
        public void GarbageCollectCache()
        {
            var oldest = DateTime.Now.AddHours(-Convert.ToInt32(ConfigurationManager.AppSettings.Get("TokenValidityHours")));
            foreach (var domainCache in AuthInfoCache.DomainsCache.Values)
            {
                foreach (var entry in domainCache.UsersCacheGranules.Where(e => e.Value.UserCacheTS < oldest).ToList())
                {
                    domainCache.UsersCacheGranules.TryRemove(entry.Key, out _);
                }
                foreach (var entry in domainCache.UsersCacheDocTypeSecurity.Where(e => e.Value.UserCacheTS < oldest).ToList())
                {
                    domainCache.UsersCacheDocTypeSecurity.TryRemove(entry.Key, out _);
                }
            }
        }

        public bool HasGranule(string granule) => Identity != null && Identity.HasClaim(granule, true.ToString());

        private bool IsOwn(string workerCode) => !string.IsNullOrEmpty(workerCode) && workerCode == WorkerCode();

        /// <summary>The own permission for the user's own record, the others' one for anyone else.</summary>
        private static string ByWorker(bool own, string ownPermission, string othersPermission) => own ? ownPermission : othersPermission;

        /// <summary>
        /// A tab of the personal file: the own (HRKEDELAVCISS, HRKEDLVCPODATKIO) or others'
        /// (HRKEDELAVCI, HRKEDELAVCIPODATKIO) file and the tab's right; opened without a worker
        /// (editMode false) it takes the right to write the tab.
        /// </summary>
        private bool CanAccessTab(bool own, string tabPermission, bool editMode) =>
            CanAccess(own ? HRKEDELAVCISS : HRKEDELAVCI) && CanAccess(own ? HRKEDLVCPODATKIO : HRKEDELAVCIPODATKIO)
            && (editMode ? CanSelect(tabPermission) : CanUpdate(tabPermission));

        public bool CalculateVacationOwnDataOnly() => CanAccess(HRKEDLVCDOPUST) && !CanAccess(HRKEDELAVCIDOPUST);
        public bool CanAccessWorkbook(string workerCode, bool editMode = true) => IsOwn(workerCode) ? CanAccessWorkbookOwn(workerCode, editMode) : CanAccessWorkbookOther(workerCode, editMode);
        public bool CanAccessWorkbookOther(string workerCode, bool editMode = true) => CanAccessTab(false, HRKEDELAVCIPODATKIODELKNJ, editMode);
        public bool CanAccessWorkbookOwn(string workerCode, bool editMode = true) => CanAccessTab(true, HRKEDLVCPODATKIODELKNJ, editMode);
        public bool CanDeleteWorkbook(string worker) => CanDelete(ByWorker(IsOwn(worker), HRKEDLVCPODATKIODELKNJ, HRKEDELAVCIPODATKIODELKNJ));
        public bool CanUpdateWorkbook(string workerCode) => IsOwn(workerCode) ? CanUpdateWorkbookOwn(workerCode) : CanUpdateWorkbookOther(workerCode);
        public bool CanUpdateWorkbookOwn(string worker) => CanUpdate(HRKEDLVCPODATKIOOSNOVNI) && CanUpdate(HRKEDLVCPODATKIODELKNJ);
        public bool CanUpdateWorkbookOther(string worker) => CanUpdate(HRKEDELAVCIPODATKIOOSNOVNI) && CanUpdate(HRKEDELAVCIPODATKIODELKNJ);

        public bool CanAccessFamilyMemberOwn(string workerCode, bool editMode = true) => CanAccessTab(true, HRKEDLVCPODATKIODC, editMode);
        public bool CanAccessFamilyMemberOther(string workerCode, bool editMode = true) => CanAccessTab(false, HRKEDELAVCIPODATKIODC, editMode);
        public bool CanAccessFamilyMembers(string workerCode, bool editMode = true) => IsOwn(workerCode) ? CanAccessFamilyMemberOwn(workerCode, editMode) : CanAccessFamilyMemberOther(workerCode, editMode);
        public bool CanUpdateFamilyMemberOwn(string acWorker) => CanUpdate(HRKEDLVCPODATKIOOSNOVNI) && CanUpdate(HRKEDLVCPODATKIODC);
        public bool CanUpdateFamilyMemberOther(string acWorker) => CanUpdate(HRKEDELAVCIPODATKIOOSNOVNI) && CanUpdate(HRKEDELAVCIPODATKIODC);
        public bool CanUpdateFamilyMember(string acWorker) => IsOwn(acWorker) ? CanUpdateFamilyMemberOwn(acWorker) : CanUpdateFamilyMemberOther(acWorker);
        public bool CanDeleteFamilyMember(string worker) => CanDelete(ByWorker(IsOwn(worker), HRKEDLVCPODATKIODC, HRKEDELAVCIPODATKIODC));

        public bool CanAccessVariousBookletsOwn(string workerCode, bool editMode = true) => CanAccessTab(true, HRKEDLVCPODATKIOKNJRAZ, editMode);
        public bool CanAccessVariousBookletsOther(string workerCode, bool editMode = true) => CanAccessTab(false, HRKEDELAVCIPODATKIOKNJRAZ, editMode);
        public bool CanAccessVariousBooklets(string workerCode, bool editMode = true) => IsOwn(workerCode) ? CanAccessVariousBookletsOwn(workerCode, editMode) : CanAccessVariousBookletsOther(workerCode, editMode);
        public bool CanUpdateVariousBooklets(string worker) => CanUpdate(ByWorker(IsOwn(worker), HRKEDLVCPODATKIOKNJRAZ, HRKEDELAVCIPODATKIOKNJRAZ));
        public bool CanDeleteVariousBooklets(string worker) => CanDelete(ByWorker(IsOwn(worker), HRKEDLVCPODATKIOKNJRAZ, HRKEDELAVCIPODATKIOKNJRAZ));

        public bool CanAccessDocument(DocumentPermission permission) => permission != DocumentPermission.None && CanAccess(SIFMNEMODOCS);
        public bool CanReadDocument(DocumentPermission permission) => permission == DocumentPermission.Read || CanUpdateDocument(permission);
        public bool CanUpdateDocument(DocumentPermission permission) => permission == DocumentPermission.Write || permission == DocumentPermission.Delete;

        /// <summary>Without the person-only-leader limit the others' time records are all visible.</summary>
        public bool TimeRecordsAllData() => TimeRecordsAccessOthers() && !UserPersonSettings.CalendarOnlyLeader;
        public bool TimeRecordsAccessOwn() => CanSelect(HRKEDLVCDELCASDEJ);
        public bool TimeRecordsAccessOthers() => CanSelect(HRKEDELAVCIDELCASDEJ);
        public bool TimeRecordsOwnDataOnly() => TimeRecordsAccessOwn() && !TimeRecordsAccessOthers();
        public bool TimeRecordsRequestsAccess() => CanAccess(HRKEDLVCZAHTEVKI) || CanAccess(HRKEDELAVCIZAHTEVKI);
        public bool TimeRecordsRequestsOwnDataOnly() => CanAccess(HRKEDLVCZAHTEVKI) && !CanAccess(HRKEDELAVCIZAHTEVKI);
        public bool TimeRecordsRequestsCreate() => CanUpdate(HRKEDLVCZAHTEVKI) || CanUpdate(HRKEDELAVCIZAHTEVKI);
        public bool AbsenceOwnDataOnly() => CanAccess(HRKEDLVCDOPUSTPODATKI) && !CanAccess(HRKEDELAVCIDOPUSTPODATKI);

        /// <summary>Days back a time record may still be changed (others' right first); null when unlimited.</summary>
        public int? TimeRecordsDaysforChange()
        {
            var p = Permission(HRKEDELAVCIDELCASDEJ) ?? Permission(HRKEDLVCDELCASDEJ);
            return p != null && p.DaysForChange > 0 ? p.DaysForChange : (int?)null;
        }

        /// <summary>A record (work or absence) of the given worker and date.</summary>
        public bool TimeRecordsUpdateRecord(DateTime? date = null, string userName = null) =>
            TimeRecordsUpdateRecordInline(date, userName) || CanUpdate(ByWorker(IsOwn(userName), HRKEDLVCDOPUSTPODATKI, HRKEDELAVCIDOPUSTPODATKI), date);
        public bool TimeRecordsUpdateRecordInline(DateTime? date = null, string userName = null) => CanUpdate(ByWorker(IsOwn(userName), HRKEDLVCDELCASDEJ, HRKEDELAVCIDELCASDEJ), date);
        public bool TimeRecordsUpdatePlannedRecordInline(DateTime? date = null, string userName = null) => CanUpdate(ByWorker(IsOwn(userName), HRKEDLVCDELCASPLAN, HRKEDELAVCIDELCASPLAN), date);
        public bool TimeRecordsDeleteRecord(DateTime? date = null, string userName = null) => CanDelete(ByWorker(IsOwn(userName), HRKEDLVCDELCASDEJ, HRKEDELAVCIDELCASDEJ), date);

        /// <summary>
        /// Own travel orders take DENARPNSS and the type's owner right, others' DENARPOTNAL and the
        /// type's right (as the WebApi's travel order document types).
        /// </summary>
        public bool TravelOrdersPermission(PermissionLevel write, string documentType, string worker)
        {
            var own = IsOwn(worker);
            return HasLevel(ByWorker(own, DENARPNSS, DENARPOTNAL), write) && DocTypeCanAccess(documentType, own ? OwnerLevel(write) : write);
        }

        public bool TravelOrdersDeleteRecord(string documentType, DateTime? date = null, string userName = null)
        {
            var own = IsOwn(userName);
            return CanDelete(ByWorker(own, DENARPNSS, DENARPOTNAL), date) && DocTypeCanAccess(documentType, own ? PermissionLevel.OwnerDelete : PermissionLevel.Delete);
        }

        private static PermissionLevel OwnerLevel(PermissionLevel level) =>
            level == PermissionLevel.Read ? PermissionLevel.OwnerRead : level == PermissionLevel.Write ? PermissionLevel.OwnerWrite : level == PermissionLevel.Delete ? PermissionLevel.OwnerDelete : level;

        public bool TravelOrdersOwnDataOnly() => CanSelect(DENARPNSS) && !CanSelect(DENARPOTNAL);
        public bool TravelOrdersWrite() => CanUpdate(DENARPNSS) || CanUpdate(DENARPOTNAL);

        public bool EducationUpdateOwnData(string workerCode = null) => (workerCode == null || IsOwn(workerCode)) && CanUpdate(HRKEDLVCIZOBRAZBA);
        public bool EducationUpdateOtherData(string workerCode = null) => !IsOwn(workerCode) && CanUpdate(HRKEDELAVCIIZOBRAZBA);
        public bool EducationSelectOwnData(string workerCode = null) => (workerCode == null || IsOwn(workerCode)) && CanSelect(HRKEDLVCIZOBRAZBA);
        public bool EducationSelectOtherData(string workerCode = null) => !IsOwn(workerCode) && CanSelect(HRKEDELAVCIIZOBRAZBA);
        public bool EducationDeleteOwnData(string workerCode = null) => (workerCode == null || IsOwn(workerCode)) && CanDelete(HRKEDLVCIZOBRAZBA);
        public bool EducationDeleteOtherData(string worker = null) => !IsOwn(worker) && CanDelete(HRKEDELAVCIIZOBRAZBA);
        public bool EducationOwnDataOnly() => CanAccess(HRKEDLVCIZOBRAZBA) && !CanAccess(HRKEDELAVCIIZOBRAZBA);

        public bool CanAccessInventoryFixedAssets() => HasGranule(Granules.InventoryFixedAssetsGranule);

        public bool CalculateVacationLeaderOwnDataOnly() => UserPersonSettings.PersonOnlyLeader && CanAccess(HRKEDELAVCIDOPUST);
        public bool CalculateVacationLeaderOwnRead() => UserPersonSettings.PersonOnlyLeader && CanSelect(HRKEDLVCDOPUST);
        public bool CalculateVacationAccess() => CanAccess(HRKEDLVCDOPUST) || CanAccess(HRKEDELAVCIDOPUST);

        public bool EvaluationsOthersAccess() => CanAccess(HRKEDELAVCI) && CanAccess(HRKEDELAVCIPODATKIOPLACEOCEN);
        public bool EvaluationsOwnAccess() => CanAccess(HRKEDELAVCISS) && CanAccess(HRKEDLVCPODATKIOPLACEOCEN);
        public bool EvaluationsOwnDataOnly() => EvaluationsOwnAccess() && !EvaluationsOthersAccess();
        public bool EvaluationsOwnWrite() => CanUpdate(HRKEDLVCPODATKIOPLACEOCEN);
        public bool EvaluationsWrite() => CanUpdate(HRKEDELAVCIPODATKIOPLACEOCEN);

        public bool IsGDPR() => CanAccess(GDPR_PERS_DATA);

        /// <summary>A field-service user without the employees' right sees only his own work orders.</summary>
        public bool WorkOrderEmployeeFilter() => HasGranule(Granules.ServiceFieldGranule) && !CanAccess(HRKEDELAVCI);

        public List<string> GetMissingPermissions(List<string> permissions, PermissionLevel level = PermissionLevel.Write) =>
            permissions.Where(p => !HasLevel(p, level)).ToList();

        public bool CanAccessEmployeeHealthStatusOwn(string workerCode) => CanSelect(HRKEDLVCZDRAVSTVENO);
        public bool CanAccessEmployeeHealthStatusOthers(string workerCode) => CanSelect(HRKEDELAVCIZDRAVSTVENO);
        public bool CanAccessEmployeeHealthStatus(string workerCode) => IsOwn(workerCode) ? CanAccessEmployeeHealthStatusOwn(workerCode) : CanAccessEmployeeHealthStatusOthers(workerCode);
        public bool CanAccessEmployeeHealthStatusDisabilityOwn(string workerCode) => CanSelect(HRKEDLVCZDRAVSTVENOINVALID);
        public bool CanAccessEmployeeHealthStatusDisabilityOthers(string workerCode) => CanSelect(HRKEDELAVCIZDRAVSTVENOINVALID);
        public bool CanAccessEmployeeHealthStatusDisability(string workerCode) => IsOwn(workerCode) ? CanAccessEmployeeHealthStatusDisabilityOwn(workerCode) : CanAccessEmployeeHealthStatusDisabilityOthers(workerCode);
        public bool CanUpdateEmployeeHealthStatusDisabilityOwn(string workerCode) => CanUpdate(HRKEDLVCZDRAVSTVENOINVALID);
        public bool CanUpdateEmployeeHealthStatusDisabilityOthers(string workerCode) => CanUpdate(HRKEDELAVCIZDRAVSTVENOINVALID);
        public bool CanUpdateEmployeeHealthStatusDisability(string workerCode) => IsOwn(workerCode) ? CanUpdateEmployeeHealthStatusDisabilityOwn(workerCode) : CanUpdateEmployeeHealthStatusDisabilityOthers(workerCode);
        public bool CanDeleteEmployeeHealthStatusDisability(string workerCode) => CanDelete(ByWorker(IsOwn(workerCode), HRKEDLVCZDRAVSTVENOINVALID, HRKEDELAVCIZDRAVSTVENOINVALID));

        public bool CanAccessForeignersOwn(string workerCode) => CanSelect(HRKEDLVCPODATKIOTUJCI);
        public bool CanAccessForeignersOthers(string workerCode) => CanSelect(HRKEDELAVCIPODATKIOTUJCI);
        public bool CanAccessForeigners(string workerCode) => IsOwn(workerCode) ? CanAccessForeignersOwn(workerCode) : CanAccessForeignersOthers(workerCode);
        public bool CanUpdateForeigners(string workerCode) => CanUpdate(ByWorker(IsOwn(workerCode), HRKEDLVCPODATKIOTUJCI, HRKEDELAVCIPODATKIOTUJCI));
        public bool CanDeleteForeigners(string workerCode) => CanDelete(ByWorker(IsOwn(workerCode), HRKEDLVCPODATKIOTUJCI, HRKEDELAVCIPODATKIOTUJCI));

        public bool CanAccessEducationAttainmentOwn(string workerCode) => CanSelect(HRKEDLVCIZOBRAZBA);
        public bool CanAccessEducationAttainmentOthers(string workerCode) => CanSelect(HRKEDELAVCIIZOBRAZBA);
        public bool CanAccessEducationAttainment(string workerCode) => IsOwn(workerCode) ? CanAccessEducationAttainmentOwn(workerCode) : CanAccessEducationAttainmentOthers(workerCode);
        public bool CanUpdateEducationAttainment(string workerCode) => CanUpdate(ByWorker(IsOwn(workerCode), HRKEDLVCIZOBRAZBA, HRKEDELAVCIIZOBRAZBA));
        public bool CanDeleteEducationAttainment(string workerCode) => CanDelete(ByWorker(IsOwn(workerCode), HRKEDLVCIZOBRAZBA, HRKEDELAVCIIZOBRAZBA));

        public bool CanAccessSetCalendarEntryTypeGroups() => CanAccess(KADEVIDCASA);
        public bool CanAccessSetWorkHours() => CanAccess(HRSIFURA) && CanAccess(HRSIFURADELOVNICAS);
        public bool CanAccessSetCalendarEntryTypes() => CanAccess(HRSIFKOL) && CanAccess(HRSIFOPRAVILA);
        public bool CanAccessSetJobs() => CanAccess(HRSIF) && CanAccess(HRSIFDELMESTO);
        public bool CanUpdateSetJobs() => CanUpdate(HRSIF) && CanUpdate(HRSIFDELMESTO);
        public bool CanDeleteSetJobs() => CanDelete(HRSIFDELMESTO);
        public bool CanAccessSetDailyWages() => CanAccess(HRSIF) && CanAccess(HRSIFTRVLDNEVNICE);
        public bool CanUpdateSetDailyWages() => CanUpdate(HRSIFTRVLDNEVNICE);
        public bool CanDeleteSetDailyWages() => CanDelete(HRSIFTRVLDNEVNICE);
        public bool CanAccessEmployeeList() => CanAccess(HRKEDELAVCI) || CanAccess(HRKEDELAVCISS);
        public bool CanAccessEmployeeLocations(string worker) => CanSelect(ByWorker(IsOwn(worker), HRKEDLVCPODATKIOGEOFENCING, HRKEDELAVCIPODATKIOGEOFENCING));
    }
}
