/*
 * Serves employee data over HTTP under api/v1/employees, mostly by forwarding to the injected
 * managers and reshaping their results into contract objects. Single-employee reads start from a
 * person-view record mapped with AutoMapper and then add job, post, image, work-book, residence
 * and contact details from other managers; GetById builds on GetEmployeeHeaderData rather than
 * querying separately. The leader-aware lookup chooses one of three queries from the current
 * user's worker code, a leader flag in user settings and permission claims, all derived from the
 * user id in the request claims. The controller keeps no state besides the managers set in the
 * constructor, so each request is handled independently.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using ThrJob = LanreVex.WebApiDomain.Models.ThrJob;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Each action's own route is appended to this prefix, so GetById is reached at
    /// api/v1/employees/GetById.
    /// </summary>
    [Route("api/v1/employees")]
    public class EmployeesController : Controller
    {
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IMapper _mapper;
        private readonly IThrJobManager _thrJobManager;
        private readonly IPostManager _postManager;
        private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IAuthorizationManager _authorizationManager;
        private readonly IThrPrsnWorkerGroupManager _thrPrsnWorkerGroupManager;
        private readonly IVHrSetPrsnStatusManager _vHrSetPrsnStatusManager;
        private readonly IDepartmentManager _departmentManager;
        private readonly ITHrPrsnEmplRecManager _thrPrsnEmplRecManager;
        private readonly IThrPrsnResidManager _thrPrsnResidManager;
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly ISubjectContactManager _subjectContactManager;


        /// <summary>
        /// Each dependency is stored unchanged in its field and nothing is checked here, so a
        /// missing registration surfaces only when an action uses that manager.
        /// </summary>
        public EmployeesController(IvhrPrsnManager ivhrPrsnManager, IMapper mapper, IThrJobManager thrJobManager, IPostManager postManager, ITPaUserPrsnSettingManager tPaUserPrsnSettingManager, IThrPrsnManager thrPrsnManager, IAuthorizationManager authorizationManager, IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager, IVHrSetPrsnStatusManager vHrSetPrsnStatusManager, IDepartmentManager departmentManager, ITHrPrsnEmplRecManager thrPrsnEmplRecManager , IThrPrsnResidManager thrPrsnResidManager, ISubjectContactAddressManager subjectContactAddressManager, ISubjectContactManager subjectContactManager)
        {
            _vhrPrsnManager = ivhrPrsnManager;
            _mapper = mapper;
            _thrJobManager = thrJobManager;
            _postManager = postManager;
            _tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
            _thrPrsnManager = thrPrsnManager;
            _authorizationManager = authorizationManager;
            _thrPrsnWorkerGroupManager = thrPrsnWorkerGroupManager;
            _vHrSetPrsnStatusManager = vHrSetPrsnStatusManager;
            _departmentManager = departmentManager;
            _thrPrsnEmplRecManager = thrPrsnEmplRecManager;
            _thrPrsnResidManager = thrPrsnResidManager;
            _subjectContactAddressManager = subjectContactAddressManager;
            _subjectContactManager = subjectContactManager;
        }

        [HttpGet]
        [Route("GetById")]
        public ActionResult<PaEmployee> GetById(string id)
        {
            // Reuses the header action, so this result carries everything GetEmployeeHeaderData
            // sets plus the post and birth-city names below.
            var employee = GetEmployeeHeaderData(id);

            if (null != employee)
            {
                var post = _postManager.GetById(employee.Post);
                // BirthPlace is resolved through the post manager as well, so it is treated as a
                // post code. Only the post's name is kept as the city.
                var posten = _postManager.GetById(employee.BirthPlace);
                // With Post "1000" and a post named "X" this gives "1000 X". If no post is found,
                // it gives "1000 " with a trailing space.
                employee.PostFullName = $"{employee.Post} {post?.AcName}";
                employee.BirthCity = posten?.AcName;
            }

            // When no person matches, null is returned, which ASP.NET Core's default formatters
            // send as 204 No Content.
            return employee;
        }

        [HttpPost]
        [Route("GetByIdTrvl")]
        public ActionResult<PaEmployee> GetByIdTrvl([FromBody] GetByIdTrvlRequest request)
        {
            // Unlike GetById, the person is read by id together with a document type, and no
            // work-book or contact data is added.
            var vhrPrs = _vhrPrsnManager.GetByIdAndDocTypeTrvl(request.Id, request.DocType);
            var employee = _mapper.Map<PaEmployee>(vhrPrs);
            // Runs before the null check, so a missing person means a job lookup with a null name.
            var obJob = _thrJobManager.GetJobByName(employee?.Job);

            if (null != employee)
            {
                var post = _postManager.GetById(employee.Post);
                var posten = _postManager.GetById(employee.BirthPlace);
                employee.PostFullName = $"{employee.Post} {post?.AcName}";
                employee.BirthCity = posten?.AcName;

                // Job description and id are set only when the person has a job name, leaving the
                // mapped values otherwise.
                if (null != employee?.Job)
                {
                    employee.JobDescription = obJob?.acName2;
                    employee.JobId = obJob?.anQId;
                }

                // The person query returns a collection. Only the first row's citizenship is used,
                // and it is null when there is none.
                var thrPrsn = _thrPrsnManager.GetById(request.Id).FirstOrDefault();
                employee.Citizenship = thrPrsn?.AcCitizenship;

                // vhrPrs is dereferenced without a null check because employee is non-null only
                // when the mapped source was non-null, as AutoMapper maps a null source to null by
                // default.
                employee.ProfilePhoto = ImageHelper.GetOptimalSizeImage(vhrPrs.AcIcon);
                employee.Avatar = ImageHelper.GetWorkerLetterAvatar(vhrPrs.AcWorker, vhrPrs.AcName, vhrPrs.AcSurname);
            }

            return employee;
        }

        [HttpGet]
        [Route("GetJobs")]
        public IEnumerable<ThrJob> GetJobs(string searchTerm)
        {
            // The search term is passed through untouched and whole ThrJob rows are returned,
            // unlike FilterJobs, which returns names only.
            return _thrJobManager.GetJobs(searchTerm);
        }

        [HttpGet]
        [Route("GetJobDepartment")]
        public object GetJobDepartment(string jobId)
        {
            var dept = _thrJobManager.GetJobDepartment(jobId);
            // Wrapping the value in an anonymous object makes the JSON an object with a single
            // dept property rather than a bare value.
            return new { dept };
        }

        [HttpGet("employees-lookupitems")]
        public ActionResult<IEnumerable<EmpLookupItemsResult>> GetWorkesLookupItems(string searchTerm = "")
        {
            // Passes true as the second argument, while the leader-aware lookup passes false. Only
            // five fields are copied into each lookup item.
            return _vhrPrsnManager.GetWorkersLookupItems(searchTerm, true)
                .Select(x => new EmpLookupItemsResult
                {
                    AcDept = x.AcDept,
                    AcWorker = x.AcWorker,
                    AcSurname = x.AcSurname,
                    AcName = x.AcName,
                    AcJob = x.AcJob
                }).ToList();
        }

        [HttpGet("get-all-employees")]
        public ActionResult<IEnumerable<WorkerLookupItemsResult>> GetAllWorkers(string searchTerm = "")
        {
            // Only the worker code, name and surname are exposed for each worker.
            var data = _vhrPrsnManager.GetAllWorkers(searchTerm)
                .Select(x => new WorkerLookupItemsResult
                {
                    Worker = x.AcWorker,
                    Name = x.AcName,
                    Surname = x.AcSurname
                }).ToList();
            return data;
        }

        [HttpGet("personal-map-employees-lookupitems")]
        public ActionResult<IEnumerable<EmpLookupItemsResult>> GetLeaderWorkersLookupItems(string searchTerm = "")
        {
            // Each of these three helpers reads the user id from the claims and makes its own
            // manager call on every request.
            var worker = GetWorkerCode();
            bool personOnlyLeader = IsPersonOnlyLeader();
            var hasPermissionForOwnData = HasPermissionForOwnData();

            /// Samo osoba koja je voditelj i ima permisije na svoje podatke u personalnoj mapi 
            /// => lookup će vratiti samo te svoje zaposlene,
            /// Osoba koja je voditelj, nema permisije na svoje podatke u personalnoj mapi 
            /// pa da se mogu dohvatiti podaci od svih zaposlenika => lookup će vratiti sve zaposlenike prema hijerarhiji pantheona
            /// kao i neke osobe koje nisu njegovi zaposlenici iz hijerarhije ali imaju njegov user id u tablici - tPaViewPers za vidljivost 
            /// tih zaposlenika.
            ///Osoba koja nije voditelj a ima permisije na svoje podatke u personalnoj mapi (nema smisla i da je voditelj a nema permisije jer nema ni svoje podatke)
            /// => lookup će vratiti samo njega

            IQueryable<VHrPrsnAutho> workers = null;

            // The order of the branches matters. A leader with own-data permission gets the
            // hierarchy query filtered by the search term. Own-data permission alone sends the
            // worker code in place of the search term. For example, worker "0042" searching "Ana"
            // gets GetWorkersLookupItems("0042", false), and "Ana" is ignored.
            if (!String.IsNullOrEmpty(worker) && hasPermissionForOwnData && personOnlyLeader)
            {
                workers = _vhrPrsnManager.GetLeaderWorkersLookupItems(worker, UserClaimsHelper.Id(User), searchTerm);
            }
            else if (!String.IsNullOrEmpty(worker) && hasPermissionForOwnData) 
            {
                workers = _vhrPrsnManager.GetWorkersLookupItems(worker, false);
            }
            else
            {
                // This branch also covers a user with no linked worker code, even if that user
                // holds own-data permission.
                workers = _vhrPrsnManager.GetWorkersLookupItems(searchTerm, false);
            }


            // The active filter ("T") applies to whichever branch ran, so inactive workers never
            // appear in this lookup.
            return workers
                .Where(x => x.AcActive == "T")
                .Select(x => new EmpLookupItemsResult
                {
                    AcDept = x.AcDept,
                    AcWorker = x.AcWorker,
                    AcSurname = x.AcSurname,
                    AcName = x.AcName,
                    AcJob = x.AcJob
                }).ToList();
        }


        [HttpGet("get-leaders/{worker}")]
        public ActionResult<IEnumerable<ThrPrsnWorkerGroup>> GetLeaders(string worker)
        {
            // Returns the manager's result directly. The active and last-active-job variants below
            // differ only in the manager method they call.
            var leaders = _thrPrsnWorkerGroupManager.GetLeaders(worker);
            return leaders;
        }

        [HttpGet("get-active-leaders/{worker}")]
        public ActionResult<IEnumerable<ThrPrsnWorkerGroup>> GetActiveLeaders(string worker)
        {
            var leaders = _thrPrsnWorkerGroupManager.GetActiveLeaders(worker);
            return leaders;
        }

        [HttpGet("get-last-active-job-leaders/{worker}")]
        public ActionResult<IEnumerable<ThrPrsnWorkerGroup>> GetLastActiveJobLeaders(string worker)
        {
            // Materialized with ToList so that the query runs before the result is returned.
            var leaderData = _thrPrsnWorkerGroupManager.GetLeadersFromLastActiveJob(worker).ToList();
            return leaderData;
        }

        [HttpPost("update-leaders")]
        public ActionResult<IEnumerable<ThrPrsnWorkerGroup>> UpdateLeaders([FromQuery] string worker, [FromBody] List<string> leaders)
        {
            // The worker comes from the query string and the leader codes from the body. The
            // current user's id is passed so the manager can use it in the update.
            var updatedLeaders = _thrPrsnWorkerGroupManager.UpdateLeaders(worker, leaders, UserClaimsHelper.Id(User));
            return updatedLeaders;
        }

        [HttpGet("get-leaders-object/{worker}")]
        public ActionResult<object> GetLeadersObject(string worker)
        {
            var leaders = _thrPrsnWorkerGroupManager.GetLeadersObject(worker);
            return leaders;
        }

        [HttpGet("filter-dropdown-data")]
        public ActionResult<EmployeesFilterData> GetFilterDropdownData()
        {
            // Collects three unrelated dropdown lists in one response, each from a different
            // manager.
            return new EmployeesFilterData
            {
                EmploymentStatuses = _vHrSetPrsnStatusManager.GetFilterDropdownData(),
                WorkingPlaces = _thrJobManager.GetFilterDropdownData(),
                Departments = _departmentManager.GetFilterDropdownData()
            };
        }

        [HttpGet("get-all-paEmployees")]
        public ActionResult<IEnumerable<PaEmployee>> GetAllPaEmployees()
        {
            // This method and the calendar one below share the same source query and differ only
            // in the target type they are mapped to.
            var employees = _mapper.Map<IEnumerable<PaEmployee>>(_vhrPrsnManager.GetWorkersForEvaluation());
            return employees.ToList();
        }

        [HttpGet("get-all-calendar-paEmployees")]
        public IEnumerable<PaEmployeeCalendarData> GetAllCalendarPaEmployees()
        {
            var employees = _mapper.Map<IEnumerable<PaEmployeeCalendarData>>(_vhrPrsnManager.GetWorkersForEvaluation());
            return employees;
        }

        #region Filter Data

        [HttpGet("filter-data-employment-status")]
        public IEnumerable<EmploymentStatusFilterData> GetEmploymentStatusFilter()
        {
            // Returns the same list that the filter-dropdown-data endpoint puts in
            // EmploymentStatuses.
            return _vHrSetPrsnStatusManager.GetFilterDropdownData();
        }

        [HttpGet("filter-data-all-employees")]
        public List<EmployeeFilterData> GetAllEmployeesFilter()
        {
            // Rows with a blank worker code are dropped. The name falls back to the code only when
            // both parts are empty. A missing first name with surname "Novak" gives " Novak" with
            // a leading space.
            return _thrPrsnManager.GetActiveNoAuth().Where(x => !String.IsNullOrWhiteSpace(x.AcWorker))
                .Select(x => new EmployeeFilterData
                {
                    WorkerName = String.IsNullOrEmpty(x.AcName) && String.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : $"{x.AcName} {x.AcSurname}",
                    WorkerCode = x.AcWorker
                }).ToList();
        }

        [HttpGet("filter-data-employee-create")]
        public EmployeeCreateFilterData GetFilterCreateData()
        {
            // Composes two other actions by calling them as ordinary methods, so it runs both of
            // their queries.
            return new EmployeeCreateFilterData
            {
                EmploymentStatuses = GetEmploymentStatusFilter(),
                AllEmployees = GetAllEmployeesFilter()
            };
        }

        /// <summary>
        /// The search term is an optional route segment, so filter-departments alone also matches
        /// and uses an empty term.
        /// </summary>
        [HttpGet("filter-departments/{searchTerm?}")]
        public IEnumerable<PaDepartment> FilterDepartments(string searchTerm = "")
        {
            // Sorted by AcName2, although only AcSubject and NazivWhere are returned.
            return _departmentManager.GetFiltered(searchTerm).OrderBy(x => x.AcName2)
                .Select(x => new PaDepartment
                {
                    AcSubject = x.AcSubject,
                    NazivWhere = x.NazivWhere
                }).ToList();
        }

        [HttpGet("filter-jobs/{searchTerm?}")]
        public IEnumerable<ThrJob> FilterJobs(string searchTerm = "")
        {
            // Only acName is filled in each returned job. The other fields keep their defaults.
            return _thrJobManager.GetJobs(searchTerm).Select(x => new ThrJob() { acName = x.acName }).ToList();
        }

        /// <summary>
        /// Serves its own route and is also called by GetById with the id used as the worker code.
        /// </summary>
        [HttpGet("employee-header-data/{worker}")]
        public PaEmployee GetEmployeeHeaderData(string worker)
        {
            var vhrPrs = _vhrPrsnManager.GetById(worker);
            var employee = _mapper.Map<PaEmployee>(vhrPrs);
            var obJob = _thrJobManager.GetJobByName(employee?.Job);

            if (null != employee)
            {
                // Length of service is computed as of the server's current local time, so the
                // values change from day to day.
                var lengthOfService = _thrPrsnEmplRecManager.GetLengthOfServiceInfo(employee.Worker, DateTime.Now);

                var employeeWorkBookdata = new EmployeeWorkBookData
                {
                    EmployeeWorkExperiences = _mapper.ProjectTo<EmployeeWorkExperience>(_thrPrsnEmplRecManager.GetAllByWorker(employee.Worker)).ToList(),
                    SVDD = lengthOfService?.SVDD,
                    ZVVP = lengthOfService?.ZVVP
                };

                // The work-book data is attached only when at least one experience exists.
                // Otherwise the SVDD and ZVVP values fetched above are discarded.
                if (employeeWorkBookdata.EmployeeWorkExperiences.Any())
                {
                    employee.EmployeeWorkBookData = employeeWorkBookdata;
                    // Begin takes the last experience in the order the manager returns them.
                    // LastOrDefault cannot yield null here because Any() was checked.
                    employee.Begin = employeeWorkBookdata.EmployeeWorkExperiences.LastOrDefault().Begin;
                }

                // Same job handling as in GetByIdTrvl: description and id are overwritten only
                // when a job name is present.
                if (null != employee?.Job)
                {
                    employee.JobDescription = obJob?.acName2;
                    employee.JobId = obJob?.anQId;
                }
                employee.ProfilePhoto = ImageHelper.GetOptimalSizeImage(vhrPrs?.AcIcon);
                employee.Avatar = ImageHelper.GetWorkerLetterAvatar(vhrPrs?.AcWorker, vhrPrs?.AcName, vhrPrs?.AcSurname);

                #region Contact data and residence

                // Residences, addresses and contact are looked up with the worker argument, not
                // with the mapped employee.Worker.
                var residences = _thrPrsnResidManager.GetByWorker(worker).ToList();
                var addresses = _subjectContactAddressManager.GetWorkerContactData(worker).ToList();

                employee.Residences = _mapper.Map<List<PersonResidence>>(residences);
                employee.ContactAddresses = _mapper.Map<List<SubjectContactAddress>>(addresses);
                // Only the contact's AcSubject is kept, which is null when the worker has no
                // contact.
                employee.SubjectContact = _subjectContactManager.GetContactForSubject(worker)?.AcSubject;

                #endregion

            }

            return employee;
        }

        /// <summary>
        /// Dohvat zastavice PersonOnlyLeader 
        /// </summary>
        private bool IsPersonOnlyLeader()
        {
            var responsiblePersonSetting = _tPaUserPrsnSettingManager.Get(UserClaimsHelper.Id(User));
            // A user without a settings row is treated as not being a leader-only person.
            bool personOnlyLeader = responsiblePersonSetting?.PersonOnlyLeader ?? false;
            return personOnlyLeader;
        }


        /// <summary>
        /// Dohvat trenutne šifre zaposlenika koji je ulogiran u aplikaciju
        /// </summary>
        private string GetWorkerCode()
        {
            var user = _thrPrsnManager.GetWorkerByUserId(UserClaimsHelper.Id(User));
            // Null when the logged-in user is not linked to a worker, which sends the leader
            // lookup to its last branch.
            return user?.AcWorker;
        }

        /// <summary>
        /// Dohvat permisije ako je datot dostup samo za osobne pdoatke ili za sve
        /// </summary>
        private bool HasPermissionForOwnData()
        {
            // Permission for own data.
            /// AcCat => submodule code; 'HRKE' => 'Ljudski resursi - kadrovska evidencija'
            /// AcNaslov => group name; 'NOVOPOE' => 'Osobne podatke o zaposleniku'
            
            /// claims: administrative menu autorizacija zaposlenika 
            var claims = _authorizationManager.GetClaims(UserClaimsHelper.Id(User), "DefaultPermissions");
            // Only the first claim for each function is considered if several share the same code.
            var hasAccess = claims.Where(s => s.Function == "HRKE").FirstOrDefault(); // permisija za aplikaciju kadrovske evidencije
            var hasPermission = claims.Where(x => x.Function == "HRKEDELAVCISS").FirstOrDefault(); // podoatci o zaposlenku u izborniku kadrovske evidencije
            // True only when the person-data claim allows select and the module claim is missing
            // or lacks select. A user with full select on HRKE is therefore treated as not limited
            // to own data, and the result is false.
            var hasOwnDataPermission = (hasAccess == null || !hasAccess.CanSelect) && hasPermission != null && hasPermission.CanSelect;
            return hasOwnDataPermission;
        }
    }

        #endregion
}
