/*
 * Serves the HR employee endpoints under api/v2/employee: paged listing, a single employee's full
 * record, creating and updating a person, and editing the person's residences, contact addresses,
 * family members, supervisors, profile photo and geofence locations. Each action hands its data to
 * one or more injected managers and then calls _unitOfWork.Save() once the changes are queued. The
 * actions that read an employee end in GetEmployeeBasicData, which assembles the record from
 * several managers. CheckLocationEntryType decides whether a worker's reported coordinates fall
 * inside one of the worker's active assigned locations, using ParsePolygonCoordinates and
 * IsPointInPolygon. Per-worker write rights are checked by the private Can… helpers, which combine
 * IUserAuthV2Service rights with whether the target worker is the caller's own worker record.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using SELTATIX.Contracts.Enums;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// The SeltatixAuthorize attribute applies to every action in the class. Several actions also
    /// call the private Can… helpers near the end of the class, which check rights for the specific
    /// target worker.
    /// </summary>
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/employee")]
    public class EmployeeV2Controller : ControllerBase
    {
        /// <summary>
        /// Maps between the Contracts.v2 DTOs and the domain entities. ProjectTo is used where the
        /// source is still a query, and Map is used where it is an object already in memory.
        /// </summary>
        private readonly IMapper _mapper;
        private readonly IVHrLookPrefixManager _vHrLookPrefixManager;
        private readonly IVHrLookSuffixManager _vHrLookSuffixManager;
        /// <summary>
        /// Reads employees through the VHrPrsnAutho view. It handles listing, single lookup,
        /// first-employee fallback, neighbour navigation and leader-to-subordinate queries.
        /// </summary>
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IThrPrsnV2Manager _thrPrsnV2Manager;
        private readonly IThrJobManager _thrJobManager;
        private readonly ITHrPrsnEmplRecManager _thrPrsnEmplRecManager;
        private readonly IThrPrsnResidManager _thrPrsnResidManager;
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly ISubjectContactManager _subjectContactManager;
        private readonly IPostManager _postManager;
        private readonly ILogger<EmployeeV2Controller> _logger;
        private readonly ISubjectManager _subjectManager;
        private readonly ITheSubjectManager _theSubjectManager;
        /// <summary>
        /// The shared save point. The managers only stage changes, and most write actions call
        /// Save() on this once, after all their manager calls. Create and Update are two
        /// exceptions: Create saves twice, and Update saves after all of its sections.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ICountryManager _countryManager;
        private readonly ITHeSetSubjContactManager _theSetSubjContactManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IThrPrsnResidV2Manager _thrPrsnResidV2Manager;
        private readonly ISubjectContactAddressV2Manager _subjectContactAddressV2Manager;
        private readonly IVHrPrsnFamilyMemberManager _vHrPrsnFamilyMemberManager;
        private readonly ITHrPrsnFamilyMemberManager _tHrPrsnFamilyMemberManager;
        private readonly IVHrPrsnFamilyZSVarPreManager _vHrPrsnFamilyZSVarPreManager;
        private readonly IThrParamManager _thrParamManager;
        private readonly IThrParam2Manager _thrParam2Manager;
        private readonly ITHrPrsnGeofenceManager _tHrPrsnGeofenceManager;
        private readonly IVHrSetGeofenceManager _vHrSetGeofenceManager;
        private readonly IThrPrsnWorkerGroupManager _thrPrsnWorkerGroupManager;
        private readonly IVHrCalendarEntryTypeGroupManager _vHrCalendarEntryTypeGroupManager;
        private readonly IVHrSetPrsnStatusV2Manager _vHrSetPrsnStatusV2Manager;
        private readonly IThrPrsnStatusManager _thrPrsnStatusManager;
        private readonly IThrPrsnStatusV2Manager _thrPrsnStatusV2Manager;
        /// <summary>
        /// The only source of rights and identity checks used by the permission helpers: CanRead,
        /// CanWrite, CanDelete, HasGranule, HasAnyGranule, IsIdentityWorker and IsPersonOnlyLeader.
        /// </summary>
        private readonly IUserAuthV2Service _userAuthService;

        /// <summary>
        /// Receives every dependency by constructor injection and only stores each one in its
        /// field. No manager is called during construction.
        /// </summary>
        public EmployeeV2Controller(IMapper mapper,
            IVHrLookPrefixManager vHrLookPrefixManager,
            IVHrLookSuffixManager vHrLookSuffixManager,
            IvhrPrsnManager ivhrPrsnManager,
            IThrPrsnV2Manager thrPrsnV2Manager,
            IThrJobManager thrJobManager,
            ITHrPrsnEmplRecManager thrPrsnEmplRecManager,
            IThrPrsnResidManager thrPrsnResidManager,
            ISubjectContactAddressManager subjectContactAddressManager,
            ISubjectContactManager subjectContactManager,
            IPostManager postManager,
            ILogger<EmployeeV2Controller> logger,
            ISubjectManager subjectManager,
            ITheSubjectManager theSubjectManager,
            IUnitOfWork unitOfWork,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ICountryManager countryManager,
            ITHeSetSubjContactManager theSetSubjContactManager,
            IThrPrsnManager thrPrsnManager,
            IThrPrsnResidV2Manager thrPrsnResidV2Manager,
            ISubjectContactAddressV2Manager subjectContactAddressV2Manager,
            IVHrPrsnFamilyMemberManager vHrPrsnFamilyMemberManager,
            ITHrPrsnFamilyMemberManager tHrPrsnFamilyMemberManager,
            IVHrPrsnFamilyZSVarPreManager vHrPrsnFamilyZSVarPreManager,
            IThrParamManager thrParamManager,
            IThrParam2Manager thrParam2Manager,
            ITHrPrsnGeofenceManager tHrPrsnGeofenceManager,
            IVHrSetGeofenceManager vHrSetGeofenceManager,
            IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager,
            IVHrCalendarEntryTypeGroupManager vHrCalendarEntryTypeGroupManager,
            IVHrSetPrsnStatusV2Manager vHrSetPrsnStatusV2Manager,
            IThrPrsnStatusManager thrPrsnStatusManager,
            IThrPrsnStatusV2Manager thrPrsnStatusV2Manager,
            IUserAuthV2Service userAuthService)
        {
            _logger = logger;
            _mapper = mapper;
            _vHrLookPrefixManager = vHrLookPrefixManager;
            _vHrLookSuffixManager = vHrLookSuffixManager;
            _vhrPrsnManager = ivhrPrsnManager;
            _thrPrsnV2Manager = thrPrsnV2Manager;
            _thrJobManager = thrJobManager;
            _thrPrsnEmplRecManager = thrPrsnEmplRecManager;
            _thrPrsnResidManager = thrPrsnResidManager;
            _subjectContactAddressManager = subjectContactAddressManager;
            _subjectContactManager = subjectContactManager;
            _postManager = postManager;
            _subjectManager = subjectManager;
            _theSubjectManager = theSubjectManager;
            _unitOfWork = unitOfWork;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _countryManager = countryManager;
            _theSetSubjContactManager = theSetSubjContactManager;
            _thrPrsnManager = thrPrsnManager;
            _thrPrsnResidV2Manager = thrPrsnResidV2Manager;
            _subjectContactAddressV2Manager = subjectContactAddressV2Manager;
            _vHrPrsnFamilyMemberManager = vHrPrsnFamilyMemberManager;
            _tHrPrsnFamilyMemberManager = tHrPrsnFamilyMemberManager;
            _vHrPrsnFamilyZSVarPreManager = vHrPrsnFamilyZSVarPreManager;
            _thrParamManager = thrParamManager;
            _thrParam2Manager = thrParam2Manager;
            _tHrPrsnGeofenceManager = tHrPrsnGeofenceManager;
            _vHrSetGeofenceManager = vHrSetGeofenceManager;
            _thrPrsnWorkerGroupManager = thrPrsnWorkerGroupManager;
            _vHrCalendarEntryTypeGroupManager = vHrCalendarEntryTypeGroupManager;
            _vHrSetPrsnStatusV2Manager = vHrSetPrsnStatusV2Manager;
            _thrPrsnStatusManager = thrPrsnStatusManager;
            _thrPrsnStatusV2Manager = thrPrsnStatusV2Manager;
            _userAuthService = userAuthService;
        }

        /// <summary>
        /// Returns one page of employees that match the query filters, along with the total number
        /// of matches. On any exception it logs the error and returns null instead of a status
        /// code. The write actions in this class return 500 instead.
        /// </summary>
        [HttpGet]
        public ActionResult<PagedResult<Contracts.v2.Employee>> Get([FromQuery] EmployeePagedRequest data)
        {
            try
            {
                // The manager applies the filter fields from EmployeePagedRequest. The result is
                // used twice below: once counted and once paginated.
                var q = _vhrPrsnManager.GetAll(data);

                // TotalItems counts the whole filtered query before Paginate runs, so the client
                // gets the full match count. Items holds only the requested page, projected to the
                // v2 Employee contract.
                return new PagedResult<Contracts.v2.Employee>()
                {
                    TotalItems = q.Count(),
                    Items = _mapper.ProjectTo<Contracts.v2.Employee>(q.Paginate(data)).ToList()
                };
            }
            catch (Exception e)
            {
                LogError("Employee.Get", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a pre-filled Employee for a "new employee" form. Nothing is written to storage
        /// here.
        /// </summary>
        [HttpGet]
        [Route("default-data")]
        public ActionResult<Contracts.v2.Employee> GetDefaultData()
        {
            try
            {
                var defaultEmployee = new Contracts.v2.Employee();

                defaultEmployee.Active = true;
                // The suggested worker code and registration number come from the manager. If it
                // returns null, both fields keep their default values.
                var ids = _thrPrsnManager.GetAutoIds();
                if (ids != null)
                {
                    defaultEmployee.Worker = ids.WorkerId;
                    defaultEmployee.RegNo = ids.RegNo;
                }

                // SingleOrDefault throws if the system parameter source yields more than one row.
                // The catch block then turns that into a logged error and a null result.
                var localization =
                    _tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault();
                defaultEmployee.HolidayLoc = localization;
                // Picks the first country whose ISO code begins with the system localization
                // string. If localization is null, string.StartsWith(null) throws
                // ArgumentNullException, and that is caught below. If no country matches,
                // BirthCountry and Citizenship stay null.
                var countryData =
                    _countryManager.Get().FirstOrDefault(c =>
                        c.AcIsocode != null && c.AcIsocode.StartsWith(localization));
                defaultEmployee.BirthCountry = countryData?.AcCountry;
                defaultEmployee.Citizenship = countryData?.AcCitizenship;
                return defaultEmployee;
            }
            catch (Exception e)
            {
                LogError("Employee.GetDefaultData", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the full employee record built by GetEmployeeBasicData. An empty or missing
        /// worker code gives the first employee the manager returns.
        /// </summary>
        [HttpGet]
        [Route("employee-data")]
        public ActionResult<Contracts.v2.Employee> GetEmployee(string worker)
        {
            try
            {
                var employee = GetEmployeeBasicData(worker);
                return employee;
            }
            catch (Exception e)
            {
                LogError("Employee.GetEmployee", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the worker code of the employee before or after the given one; isPrevious
        /// defaults to true. There is no try/catch here, so exceptions from the manager propagate.
        /// </summary>
        [HttpGet]
        [Route("neighbour")]
        public EmployeeNeighbourDto GetNeighbour(string worker, bool isPrevious = true)
        {
            return new EmployeeNeighbourDto()
            {
                Worker = _vhrPrsnManager.GetNeighbourWorker(worker, isPrevious)
            };
        }

        /// <summary>
        /// Creates an employee. First it makes sure a subject row exists for the worker code, then
        /// it creates the person row, saves, makes sure a contact row exists, writes the employment
        /// statuses and saves again.
        /// </summary>
        [HttpPost]
        [Route("create")]
        public ActionResult<Contracts.v2.Employee> Create(Contracts.v2.Employee employee)
        {
            try
            {
                //If employee does not exist from the start
                var subj = _subjectManager.GetById(employee.Worker);
                // A subject is created only if none exists for this worker code. An existing
                // subject is left untouched, including its flags.
                if (subj == null)
                {
                    var s = _mapper.Map<THeSetSubj>(employee);
                    // Of the role flags set here, only AcWorker is set to "T". The other ten
                    // listed flags are forced to "F", whatever the mapper copied from the request.
                    s.AcWorker = "T";
                    s.AcWarehouse = "F";
                    s.AcBuyer = "F";
                    s.AcDept = "F";
                    s.AcSupplier = "F";
                    s.AcBank = "F";
                    s.AcMunicipality = "F";
                    s.AcLocComm = "F";
                    s.AcSchool = "F";
                    s.AcUser = "F";
                    s.AcInstitution = "F";
                    var res = _theSubjectManager.Create(s);
                }

                // Create returns the entity, and the assignments below change it before the first
                // Save. So the holiday location and localization values set here are the ones
                // persisted.
                var emp = _thrPrsnManager.Create(_mapper.Map<THrPrsn>(employee));
                emp.AcHolidayLoc = employee.HolidayLoc ?? string.Empty;
                // Localization is cleared by default. It is filled from the request only under the
                // MK rule below.
                emp.AcLocalization = string.Empty;
                var sysLoc = Localization.Parse(_tPaSysParamSysManager
                    .Get().Select(p => p.AcLocalization).SingleOrDefault());

                // The request's Localization is kept when the system localization parses to MK, or
                // when the employee's own holiday location is the MK code. Any other combination
                // stores an empty string.
                if (sysLoc == Localization.Code.MK || emp.AcHolidayLoc == Localization.CodeToString(Localization.Code.MK))
                {
                    emp.AcLocalization = employee.Localization ?? string.Empty;
                }

                // The first Save persists the subject and person before the contact and statuses
                // are handled. If something later fails, the person stays saved without them, and
                // the caller gets 500.
                _unitOfWork.Save();

                var existingContact = _subjectContactManager.GetContact(employee.Worker);
                if (existingContact == null)
                {
                    // A missing AnUserId is passed as 0.
                    _subjectContactManager.AddContact(employee.Worker, emp.AnUserId ?? 0);
                }

                if (employee.EmploymentStatuses != null)
                {
                    // Statuses are written only when the request contains a list, stamped with the
                    // caller's user id from the claims.
                    _thrPrsnStatusV2Manager.UpdateWorkerStatuses(emp.AcWorker, employee.EmploymentStatuses, UserClaimsHelper.Id(User));
                }

                _unitOfWork.Save();
                // The response is the created entity mapped back to the contract. It is not
                // re-read, so it lacks the residences, contacts and family members that
                // GetEmployeeBasicData would add.
                return _mapper.Map<Contracts.v2.Employee>(emp);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.Create", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Updates an employee in up to three independent sections: core data with residences and
        /// contacts, family members, and the note. Each section runs only if the caller holds the
        /// matching right for this worker. The call is refused only when the caller holds none of
        /// the three.
        /// </summary>
        [HttpPost]
        [Route("update")]
        public ActionResult<Contracts.v2.Employee> Update(Contracts.v2.Employee employee)
        {
            // All three rights are computed for the worker code taken from the request body,
            // before any data is read.
            var hasEmployeeDataPermission = CanUpdateEmployeeData(employee.Worker);
            var hasFamilyMembersPermission = CanUpdateFamilyMembers(employee.Worker);
            var hasNotePermission = CanUpdateEmployeeNote(employee.Worker);

            if (!hasEmployeeDataPermission && !hasFamilyMembersPermission && !hasNotePermission)
            {
                return Forbid();
            }

            try
            {
                // The stored row is found by the numeric Id from the body, not by the worker code
                // that the permission checks used.
                var employeeData = _thrPrsnManager.GetWorkerById(employee.Id);

                // If Id points to a different worker than the one whose rights were checked, the
                // call is refused. Without this check, a caller allowed for worker A could send
                // A's code with B's Id and edit B's row.
                if (employeeData != null && employeeData.AcWorker != employee.Worker)
                {
                    return Forbid();
                }

                if (hasEmployeeDataPermission)
                {
                    // UpdateEmployeeData changes the person, subject, optional user contact state
                    // and statuses. The residence and contact lists are then saved in full for the
                    // same worker.
                    UpdateEmployeeData(employeeData, employee);
                    SaveResidenceAndContactData(employee.Worker, employee.Residences, employee.ContactAddresses);
                }

                if (hasFamilyMembersPermission)
                {
                    // The family member list is treated as the complete set. Members that are not
                    // in it are deleted, as SaveFamilyMembers shows.
                    SaveFamilyMembers(employee.Worker, employee.FamilyMembers);
                }

                // The note is written only when it differs from the stored value. A null note is
                // stored as an empty string.
                if (hasNotePermission && employeeData.AcNote != employee.Note)
                {
                    employeeData.AcNoteN = employee.Note ?? string.Empty;
                }

                // A single Save covers every section that ran, so the sections are persisted
                // together.
                _unitOfWork.Save();

                // The response is rebuilt by GetEmployeeBasicData, so it reflects the stored state
                // after the save.
                return GetEmployeeBasicData(employee.Worker);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.Update", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Returns true if the manager yields at least one person for the code. An empty sequence
        /// gives false.
        /// </summary>
        [HttpGet]
        [Route("employee-exists")]
        public ActionResult<bool> CheckIfEmployeeExists(string worker)
        {
            THrPrsn emp = _thrPrsnManager.GetById(worker).FirstOrDefault();
            return emp != null;
        }

        /// <summary>
        /// Returns the first character of the acShowWorker parameter as a string. For example,
        /// "1abc" gives "1". When the value is null or empty, or there is no parameter row, it
        /// returns "0".
        /// </summary>
        [HttpGet("name-configuration")]
        public string GetNameConfiguration()
        {
            var res = _thrParamManager.Get().Select(p => p.acShowWorker).FirstOrDefault();
            if (res != null && res.Length > 0)
            {
                return res.FirstOrDefault().ToString() ?? "0";
            }

            return "0";
        }

        /// <summary>
        /// Looks up details for an identification number. When the result carries a country ISO
        /// code, CountryId is set to the matching country code. It stays null if no country has
        /// that ISO code.
        /// </summary>
        [HttpGet("uin-info/{uin}")]
        public ActionResult<PersonUinInfoResponse> GetUinInfo(string uin)
        {
            var response = _thrPrsnV2Manager.GetUinInfo(uin);
            if (!string.IsNullOrEmpty(response.CountryIso))
                response.CountryId = _countryManager.GetByISOCode(response.CountryIso)?.AcCountry;
            return response;
        }

        #region Residences

        /// <summary>
        /// Creates one residence for the worker through the V2 manager, stamped with the caller's
        /// id. After the save, the created entity is mapped back.
        /// </summary>
        [HttpPost]
        [Route("residence/{worker}")]
        public ActionResult<PersonResidence> CreateResidence(string worker, [FromBody] PersonResidence residence)
        {
            try
            {
                var createdResidence = _thrPrsnResidV2Manager.CreateResidence(residence, worker, UserClaimsHelper.Id(User));

                _unitOfWork.Save();

                return _mapper.Map<PersonResidence>(createdResidence);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.CreateResidence", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Updates one residence. The residence is searched only among the given worker's
        /// residences, so an AnQid that belongs to another worker gives 400.
        /// </summary>
        [HttpPut]
        [Route("residence/{worker}")]
        public ActionResult<PersonResidence> UpdateResidence(string worker, [FromBody] PersonResidence residence)
        {
            try
            {
                var residences = _thrPrsnResidV2Manager.GetByWorker(worker);

                // Residences are matched by their AnQid key.
                var dbResidence = residences.FirstOrDefault(r => r.anQId == residence.AnQid);
                if (dbResidence == null)
                {
                    return BadRequest();
                }

                _thrPrsnResidV2Manager.UpdateResidence(dbResidence, residence, worker, UserClaimsHelper.Id(User));

                _unitOfWork.Save();

                // Re-reads the worker's residences after the save and returns the one with the
                // same AnQid, so the response shows the stored values.
                return _mapper.Map<PersonResidence>(
                    _thrPrsnResidV2Manager.GetByWorker(worker).FirstOrDefault(r => r.anQId == residence.AnQid));
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.UpdateResidence", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Deletes a residence by its row id alone, then saves and returns 204.
        /// </summary>
        [HttpDelete]
        [Route("residence/{id}")]
        public ActionResult DeleteResidence(int id)
        {
            try
            {
                _thrPrsnResidV2Manager.DeleteResidence(id);
                _unitOfWork.Save();
                return NoContent();
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.DeleteResidence", e.Message);
                return StatusCode(500);
            }
        }

        #endregion

        #region Contacts

        /// <summary>
        /// Adds a contact address to the worker's subject contact. If the worker has no subject
        /// contact row yet, the address has nothing to attach to, and the call returns 400.
        /// </summary>
        [HttpPost]
        [Route("contact/{worker}")]
        public ActionResult<SubjectContactAddress> CreateContact(string worker, [FromBody] SubjectContactAddress contact)
        {
            try
            {
                var employeeContact = _subjectContactManager.GetContactForSubject(worker);
                if (employeeContact == null)
                {
                    return BadRequest();
                }

                var createdContact =
                    _subjectContactAddressV2Manager.CreateContact(contact, employeeContact, UserClaimsHelper.Id(User));

                _unitOfWork.Save();

                return _mapper.Map<SubjectContactAddress>(createdContact);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.CreateContact", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Updates a contact address. The address must be among the given worker's contact data,
        /// matched by AnQid; otherwise the call returns 400.
        /// </summary>
        [HttpPut]
        [Route("contact/{worker}")]
        public ActionResult<SubjectContactAddress> UpdateContact(string worker, [FromBody] SubjectContactAddress contact)
        {
            try
            {
                var contacts = _subjectContactAddressV2Manager.GetWorkerContactData(worker);

                var dbContact = contacts.FirstOrDefault(c => c.AnQid == contact.AnQid);
                if (dbContact == null)
                {
                    return BadRequest();
                }

                _subjectContactAddressV2Manager.UpdateContact(dbContact, contact);

                _unitOfWork.Save();

                // The updated address is read back from storage after the save, so the response
                // shows what was actually stored.
                return _mapper.Map<SubjectContactAddress>(
                    _subjectContactAddressV2Manager.GetWorkerContactData(worker).FirstOrDefault(c => c.AnQid == contact.AnQid));
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.UpdateContact", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Deletes a contact address by its row id alone, then saves and returns 204.
        /// </summary>
        [HttpDelete]
        [Route("contact/{id}")]
        public ActionResult DeleteContact(int id)
        {
            try
            {
                _subjectContactAddressV2Manager.DeleteContact(id);
                _unitOfWork.Save();
                return NoContent();
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.DeleteContact", e.Message);
                return StatusCode(500);
            }
        }

        #endregion

        #region FamilyMember

        /// <summary>
        /// Adds one family member from the request body. The worker code comes from the member
        /// object itself, not from the route.
        /// </summary>
        [HttpPost]
        [Route("family-member")]
        public ActionResult<EmployeeFamilyMember> CreateFamilyMember([FromBody] EmployeeFamilyMember member)
        {
            try
            {
                // Only the date part of the birth date is kept. For example, 1990-05-01T13:45
                // becomes 1990-05-01T00:00. A null birth date stays null.
                member.AdDateBirth = member.AdDateBirth?.Date;

                var familyMember =
                    _tHrPrsnFamilyMemberManager.Add(_mapper.Map<THrPrsnFamilyMember>(member));

                _unitOfWork.Save();

                return _mapper.Map<EmployeeFamilyMember>(familyMember);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.CreateFamilyMember", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Updates one family member, identified by AcWorker and AnId in the body. A pair that does
        /// not exist gives 400.
        /// </summary>
        [HttpPut]
        [Route("family-member")]
        public ActionResult<EmployeeFamilyMember> UpdateFamilyMember([FromBody] EmployeeFamilyMember member)
        {
            try
            {
                var dbFamilyMember =
                    _vHrPrsnFamilyMemberManager.GetEmployeeFamilyMember(member.AcWorker, member.AnId);
                if (dbFamilyMember == null)
                {
                    return BadRequest();
                }

                // The birth date is truncated to its date part, the same way as in
                // CreateFamilyMember and SaveFamilyMembers.
                member.AdDateBirth = member.AdDateBirth?.Date;

                _tHrPrsnFamilyMemberManager.Update(_mapper.Map<THrPrsnFamilyMember>(member));

                _unitOfWork.Save();

                return _mapper.Map<EmployeeFamilyMember>(
                    _vHrPrsnFamilyMemberManager.GetEmployeeFamilyMember(member.AcWorker, member.AnId));
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.UpdateFamilyMember", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// The manager reports whether a member was deleted. Save runs only on true; false, for
        /// example for an unknown worker and id pair, gives 400.
        /// </summary>
        [HttpDelete]
        [Route("family-member/{worker}/{memberId}")]
        public ActionResult DeleteFamilyMember(string worker, int memberId)
        {
            try
            {
                var delRes = _tHrPrsnFamilyMemberManager.Delete(worker, memberId);
                if (delRes)
                {
                    _unitOfWork.Save();
                    return NoContent();
                }

                return BadRequest();
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.DeleteFamilyMember", e.Message);
                return StatusCode(500);
            }
        }

        #endregion

        #region Filters

        /// <summary>
        /// Returns active employees for a lookup box, without the caller's authorization filter
        /// that GetActiveNoAuth's name implies. Rows with a null or empty worker code are excluded.
        /// A blank search returns every remaining row.
        /// </summary>
        [HttpGet("employee-lookup")]
        public List<EmployeeFilterData> GetEmployeesLookup(string search = "")
        {
            // The search matches case-insensitively (via ToLower) as a substring of the first
            // name, or of a non-blank surname.
            var emps = _thrPrsnManager.GetActiveNoAuth()
                .Where(x => x.AcWorker != null && x.AcWorker!="" && (string.IsNullOrWhiteSpace(search) || x.AcName.ToLower().Contains(search.ToLower()) ||
                !String.IsNullOrWhiteSpace(x.AcSurname) && x.AcSurname.ToLower().Contains(search.ToLower())))
                .Select(x => new EmployeeFilterData()
                {
                    WorkerName =  string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname)? x.AcWorker : string.Format("{0} {1}", x.AcName, x.AcSurname), WorkerCode = x.AcWorker
                })
                .ToList();

            return emps;
        }
        /// <summary>
        /// Returns employment status names for a dropdown. The search text can be given as an
        /// optional route segment. On an exception the error is logged and an empty list is
        /// returned instead of a failure status.
        /// </summary>
        [HttpGet]
        [Route("employment-status-lookup/{search?}")]
        public IEnumerable<EmploymentStatusFilterData> GetEmploymentStatusLookup(string search = "")
        {
            try
            {
                return _vHrSetPrsnStatusV2Manager.GetFilterDropdownData(search).Select(q =>
                        new EmploymentStatusFilterData()
                        {
                            Name = q.AcName
                        })
                    .ToList();
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.GetEmploymentStatusLookup", e.Message);
                return new List<EmploymentStatusFilterData>();
            }
        }

        [HttpGet]
        [Route("prefix-lookup")]
        public ActionResult<IEnumerable<string>> GetPrefixLookupItems(string search = "")
        {
            // If the manager returns null, an empty list is returned instead.
            return _vHrLookPrefixManager.Get(search)?.Select(x => x.AcPrefix).ToList() ?? new List<string>();
        }

        [HttpGet]
        [Route("suffix-lookup")]
        public ActionResult<IEnumerable<string>> GetSuffixLookupItems(string search = "")
        {
            // Same as the prefix lookup, reading the AcSufix column.
            return _vHrLookSuffixManager.Get(search)?.Select(x => x.AcSufix).ToList() ?? new List<string>();
        }

        /// <summary>
        /// Builds display strings as "id = value", with the value rounded to two decimals. For
        /// example, AnZSVarPreID 7 with AnCalcValue 3.456 gives "7 = 3.46".
        /// </summary>
        [HttpGet("zsvarpre-lookup")]
        public ActionResult<IEnumerable<string>> GetZSVarPreLookupItems(string worker)
        {
            // Math.Round uses banker's rounding at the midpoint, and "F2" always prints two
            // decimals. The Replace turns a comma decimal separator from the current culture into
            // a dot, so the output is the same in every culture.
            return _vHrPrsnFamilyZSVarPreManager.GetZSVarPreItems(worker)
                .Select(x => $"{x.AnZSVarPreID} = {Math.Round(x.AnCalcValue, 2).ToString("F2").Replace(",", ".")}")
                .ToList();
        }

        #endregion

        #region Geofencing

        /// <summary>
        /// Lists the worker's geofence assignments. The permission check runs before the try block,
        /// so a refused caller gets 403 without anything being logged.
        /// </summary>
        [HttpGet]
        [Route("geofence-locations/{worker}")]
        public ActionResult<List<PersonGeofenceDto>> GetGeofenceLocations(string worker)
        {
            if (!CanAccessEmployeeLocations(worker))
                return StatusCode(StatusCodes.Status403Forbidden);
                
            try
            {
                var geofences = _tHrPrsnGeofenceManager.GetGeofencesForUser(worker);
                return geofences;
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.GetGeofenceLocations", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Deletes a geofence assignment by its id. The row is loaded first so that the delete
        /// right can be checked against its owning worker. An unknown id gives 404 before any
        /// permission check.
        /// </summary>
        [HttpDelete]
        [Route("geofence-location/{id}")]
        public ActionResult DeleteGeofenceLocation(int id)
        {
            try
            {
                var geofence = _tHrPrsnGeofenceManager.GetById(id);

                if (geofence == null)
                {
                    return NotFound();
                }

                if (!CanDeleteEmployeeLocations(geofence.AcWorker))
                    return StatusCode(StatusCodes.Status403Forbidden);

                _tHrPrsnGeofenceManager.Remove(geofence);
                return NoContent();
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.DeleteGeofenceLocation", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Assigns a location to a worker as a new geofence row. The per-worker AnId is the
        /// worker's current maximum plus one; for example, a maximum of 3 gives 4.
        /// </summary>
        [HttpPost]
        [Route("geofence-location/{worker}")]
        public ActionResult<PersonGeofenceDto> CreateGeofenceLocation(string worker, [FromBody] PersonGeofenceDto geofence)
        {
            if (!CanUpdateEmployeeLocations(worker))
                return StatusCode(StatusCodes.Status403Forbidden);
                
            try
            {
                var maxAnId = _tHrPrsnGeofenceManager.GetMaxAnIdForWorker(worker);
                var newAnId = maxAnId + 1;

                // The flag is produced by BooleanHelper from IsActive. The insert user and the
                // time are stamped from the caller's claims and the server clock.
                var entity = new THrPrsnGeofence
                {
                    AcWorker = worker,
                    AcLocation = geofence.LocationCode,
                    AcActive = BooleanHelper.BooleanToFlag(geofence.IsActive),
                    AdDateFrom = geofence.DateFrom,
                    AdDateTo = geofence.DateTo,
                    AcNote = geofence.Note,
                    AnId = newAnId,
                    AnUserIns = UserClaimsHelper.Id(User),
                    AdTimeIns = DateTime.Now
                };

                var created = _tHrPrsnGeofenceManager.Create(entity);
                _unitOfWork.Save();

                // The response is the first of the worker's geofences with the same location code.
                // If the worker already had that code assigned, this may be the older row and not
                // the new one.
                return _tHrPrsnGeofenceManager.GetGeofencesForUser(worker)
                    .FirstOrDefault(g => g.LocationCode == entity.AcLocation);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.CreateGeofenceLocation", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Updates only the active flag, dates, note and change stamp of an existing assignment.
        /// The worker and location code cannot change through this call.
        /// </summary>
        [HttpPut]
        [Route("geofence-location/{id}")]
        public ActionResult<PersonGeofenceDto> UpdateGeofenceLocation(int id, [FromBody] PersonGeofenceDto geofence)
        {
            try
            {
                var entity = _tHrPrsnGeofenceManager.GetById(id);

                if (entity == null)
                {
                    return NotFound();
                }

                // Rights are checked against the worker who owns the stored row, not against
                // anything in the request body.
                if (!CanUpdateEmployeeLocations(entity.AcWorker))
                    return StatusCode(StatusCodes.Status403Forbidden);

                entity.AcActive = BooleanHelper.BooleanToFlag(geofence.IsActive);
                entity.AdDateFrom = geofence.DateFrom;
                entity.AdDateTo = geofence.DateTo;
                entity.AcNote = geofence.Note;
                entity.AnUserChg = UserClaimsHelper.Id(User);
                entity.AdTimeChg = DateTime.Now;

                _tHrPrsnGeofenceManager.Update(entity);
                _unitOfWork.Save();

                return _tHrPrsnGeofenceManager.GetGeofencesForUser(entity.AcWorker)
                    .FirstOrDefault(g => g.LocationCode == entity.AcLocation);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.UpdateGeofenceLocation", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Copies an existing assignment, identified by its id, to another worker. The target
        /// worker code arrives as a JSON string body. Rights are checked for the target worker
        /// before the source row is loaded.
        /// </summary>
        [HttpPost]
        [Route("geofence-location/copy")]
        public ActionResult<PersonGeofenceDto> CopyGeofenceLocation(int id, [FromBody] string targetWorker)
        {
            if (!CanUpdateEmployeeLocations(targetWorker))
                return StatusCode(StatusCodes.Status403Forbidden);
                
            try
            {
                var source = _tHrPrsnGeofenceManager.GetById(id);
                if (source == null)
                {
                    return NotFound();
                }

                // The copy gets the next free AnId for the target worker. The active flag and
                // dates are copied as stored on the source, and new insert stamps are added.
                var maxAnId = _tHrPrsnGeofenceManager.GetMaxAnIdForWorker(targetWorker);
                var newAnId = maxAnId + 1;

                var targetEntity = new THrPrsnGeofence
                {
                    AcWorker = targetWorker,
                    AcLocation = source.AcLocation,
                    AcActive = source.AcActive,
                    AdDateFrom = source.AdDateFrom,
                    AdDateTo = source.AdDateTo,
                    AcNote = source.AcNote,
                    AnId = newAnId,
                    AnUserIns = UserClaimsHelper.Id(User),
                    AdTimeIns = DateTime.Now
                };

                var created = _tHrPrsnGeofenceManager.Create(targetEntity);
                _unitOfWork.Save();

                return _tHrPrsnGeofenceManager.GetGeofencesForUser(targetWorker)
                    .FirstOrDefault(g => g.LocationCode == targetEntity.AcLocation);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.CopyGeofenceLocation", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }



        /// <summary>
        /// Returns every defined location with its geometry, as the set manager supplies it.
        /// </summary>
        [HttpGet("locations")]
        public ActionResult<IEnumerable<LocationDto>> GetLocations()
        {
            try
            {
                var locations = _vHrSetGeofenceManager.GetLocations();
                return Ok(locations);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.GetLocations", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Decides what a worker's check-in at given coordinates means. It returns a response with
        /// Success, CheckResult, the entry type to use, and whether the worker may act for self and
        /// the caller may act for others. The cases are tested in order: missing coordinates,
        /// geofencing switched off globally, no active assignments, a polygon match, and then the
        /// no-match fallback.
        /// </summary>
        [HttpPost("check-location-entry-type")]
        public ActionResult<LocationEntryTypeResponse> CheckLocationEntryType([FromBody] LocationCheckRequest request)
        {
            try
            {
                if (request == null || string.IsNullOrEmpty(request.Worker))
                {
                    return BadRequest("Worker is required");
                }

                // Check if worker has location restrictions enabled
                var isWorkerLocationRestricted = _thrPrsnManager.IsWorkerLocationRestricted(request.Worker);

                // Check for IsPersonOnlyLeader and team codes
                var isOnlyLeader = _userAuthService.IsPersonOnlyLeader();
                // This is the caller's own worker code, which is different from request.Worker,
                // the worker being checked.
                var requestingWorkerCode = _userAuthService.Get().WorkerCode;
                bool hasTeamCodes = false;
                
                // Team codes are looked up only for callers that are leaders only. For everyone
                // else hasTeamCodes stays false.
                if (!string.IsNullOrEmpty(requestingWorkerCode) && isOnlyLeader)
                {
                    var teamCodes = _vhrPrsnManager.GetLeaderWorkersCodes(requestingWorkerCode);
                    hasTeamCodes = teamCodes != null && teamCodes.Any();
                }

                // IsPersonOnlyLeader AND hasTeamCodes OR no authorization restrictions
                var hasAnyAuthRestrictions = _userAuthService.HasAnyGranule();
                // For example, a leader-only caller with at least one subordinate gives true, and
                // so does a caller without any granule. A caller who has granules but is not a
                // leader-only user gives false.
                var canActAsManager = (isOnlyLeader && hasTeamCodes) || !hasAnyAuthRestrictions;

                // Without both coordinates no polygon test is possible. The response reports
                // success with the default non-work-from-home "W" entry type, and self-action is
                // allowed only if the worker is not location restricted.
                if (!request.Latitude.HasValue || !request.Longitude.HasValue)
                {
                    // The default entry type is the first "W" group whose AcWorkFromHome is "F".
                    // If there is none, the entry type is empty and the name is "Standard Work".
                    var defaultGroup = _vHrCalendarEntryTypeGroupManager.Get().Where(g => g.AcGroup == "W" && g.AcWorkFromHome == "F").FirstOrDefault();
                    
                    return Ok(new LocationEntryTypeResponse
                    {
                        Success = true,
                        Message = "Location coordinates not provided - using default settings",
                        IsLocationRestricted = isWorkerLocationRestricted,
                        LocationCode = string.Empty,
                        LocationName = "Remote Work",
                        EntryType = defaultGroup?.AcEntryType ?? string.Empty,
                        EntryTypeName = defaultGroup?.AcName ?? "Standard Work",
                        IsWorkFromHome = false,
                        CheckResult = LocationCheckResult.NoLocationRestrictions,
                        CanActForSelf = !isWorkerLocationRestricted,
                        CanActForOthers = canActAsManager,
                        IsAuthorizedOverride = false
                    });
                }
                
                // Only the exact value "F" switches geofencing off. A missing parameter row or any
                // other value leaves it on, the same rule IsGeofencingEnabled uses.
                var geofenceSetting = _thrParam2Manager.Get().FirstOrDefault()?.AcGeofenceRestrict;
                
                // With geofencing off, every worker may act for self, whatever their own
                // restriction flag says.
                if (geofenceSetting == "F")
                {
                    var defaultGroup = _vHrCalendarEntryTypeGroupManager.Get().Where(g => g.AcGroup == "W" && g.AcWorkFromHome == "F").FirstOrDefault();
                    
                    return Ok(new LocationEntryTypeResponse
                    {
                        Success = true,
                        Message = "Geofencing disabled globally - no location restrictions",
                        IsLocationRestricted = false,
                        LocationCode = string.Empty,
                        LocationName = "Any Location",
                        EntryType = defaultGroup?.AcEntryType ?? string.Empty,
                        EntryTypeName = defaultGroup?.AcName ?? "Standard Work",
                        IsWorkFromHome = false,
                        CheckResult = LocationCheckResult.NoLocationRestrictions,
                        CanActForSelf = true,
                        CanActForOthers = canActAsManager,
                        IsAuthorizedOverride = false
                    });
                }

                var workerGeofences = _tHrPrsnGeofenceManager.GetGeofencesForUser(request.Worker);
                // Only assignments flagged active take part. Their date ranges are checked later,
                // inside the loop.
                var activeGeofences = workerGeofences.Where(g => g.IsActive).ToList();

                // If there are no active assignments, the worker's restriction flag alone decides
                // between failure and "work from anywhere".
                if (!activeGeofences.Any())
                {
                    if (isWorkerLocationRestricted)
                    {
                        // In this branch isWorkerLocationRestricted is true, so both arms of the
                        // conditional evaluate to false, and the worker may not act for self.
                        var canWorkerActForSelf = !canActAsManager && isOnlyLeader ? false : !isWorkerLocationRestricted || false;
                        
                        return Ok(new LocationEntryTypeResponse
                        {
                            Success = false,
                            Message = "No active locations found for worker",
                            IsLocationRestricted = isWorkerLocationRestricted,
                            CheckResult = LocationCheckResult.NoAssignedLocations,
                            CanActForSelf = canWorkerActForSelf,
                            CanActForOthers = canActAsManager,
                            IsAuthorizedOverride = false
                        });
                    }
                    else
                    {
                        // Here the worker is not restricted, and the CanActForSelf expression
                        // below evaluates to true in both of its arms.
                        var defaultGroup = _vHrCalendarEntryTypeGroupManager.Get().Where(g => g.AcGroup == "W" && g.AcWorkFromHome == "F").FirstOrDefault();
                        
                        return Ok(new LocationEntryTypeResponse
                        {
                            Success = true,
                            Message = "Worker can work from anywhere - no location restrictions",
                            IsLocationRestricted = isWorkerLocationRestricted,
                            LocationCode = string.Empty,
                            LocationName = "Remote Work",
                            EntryType = defaultGroup?.AcEntryType ?? string.Empty,
                            EntryTypeName = defaultGroup?.AcName ?? "Standard Work",
                            IsWorkFromHome = false,
                            CheckResult = LocationCheckResult.NoLocationRestrictions,
                            CanActForSelf = !canActAsManager && isOnlyLeader ? true : !isWorkerLocationRestricted || true,
                            CanActForOthers = canActAsManager,
                            IsAuthorizedOverride = false
                        });
                    }
                }

                // Assignments are tried in the order the manager returns them, and the first one
                // whose polygon contains the point and that has an entry type group decides the
                // response.
                foreach (var geofence in activeGeofences)
                {
                    // The full location list is fetched again for each assignment, and matched by
                    // location code.
                    var location = _vHrSetGeofenceManager.GetLocations()
                        .FirstOrDefault(l => l.AcLocation == geofence.LocationCode);

                    if (location != null)
                    {
                        // Both date bounds are inclusive and compared by calendar day, and a null
                        // bound is open. For example, DateTo equal to today still matches at any
                        // hour today.
                        if (geofence.IsActive && (!geofence.DateFrom.HasValue || geofence.DateFrom.Value.Date <= DateTime.Now.Date) &&
                            (!geofence.DateTo.HasValue || geofence.DateTo.Value.Date >= DateTime.Now.Date))
                        {
                            // Latitude and Longitude are known to have values here, because the
                            // missing-coordinate case returned earlier.
                            var isInPolygon = IsPointInPolygon(request.Latitude.Value, request.Longitude.Value, location.Geography);

                            if (isInPolygon)
                            {
                                var originalGeofence = _tHrPrsnGeofenceManager.GetById(geofence.AnQid);
                                
                                // The assignment's WorkNote chooses the work-from-home "W" group
                                // ("T") or the normal one ("F").
                                var entryTypeGroup = _vHrCalendarEntryTypeGroupManager.Get()
                                    .Where(g => g.AcGroup == "W" && g.AcWorkFromHome == (geofence.WorkNote ? "T" : "F"))
                                    .FirstOrDefault();

                                // If no group matches the flag, a warning is logged and the loop
                                // goes on to the next assignment instead of failing.
                                if (entryTypeGroup != null)
                                {
                                    // Both arms evaluate to true, so a matched location always
                                    // allows self-action.
                                    var canWorkerActForSelf = !canActAsManager && isOnlyLeader ? true : !isWorkerLocationRestricted || true;
                                    
                                    return Ok(new LocationEntryTypeResponse
                                    {
                                        Success = true,
                                        LocationCode = geofence.LocationCode,
                                        LocationName = geofence.LocationName,
                                        EntryType = entryTypeGroup.AcEntryType,
                                        EntryTypeName = entryTypeGroup.AcName,
                                        IsWorkFromHome = geofence.WorkNote,
                                        IsLocationRestricted = isWorkerLocationRestricted,
                                        Message = "Location match found",
                                        CheckResult = LocationCheckResult.InAssignedLocation,
                                        CanActForSelf = canWorkerActForSelf,
                                        CanActForOthers = canActAsManager,
                                        IsAuthorizedOverride = false
                                    });
                                }
                                else
                                {
                                    _logger.LogWarning($"No entry type group found for WorkFromHome flag: {geofence.WorkNote}");
                                }
                            }
                            else
                            {
                                _logger.LogInformation($"Point is NOT inside polygon for location {geofence.LocationCode}");
                            }
                        }
                    }
                    else
                    {
                        _logger.LogWarning($"No location data found for geofence code: {geofence.LocationCode}");
                    }
                }

                // No assignment matched. Restricted workers fail with NotInAssignedLocation and
                // may not act for self; the conditional below is false in both arms.
                if (isWorkerLocationRestricted)
                {
                    var canWorkerActForSelf = !canActAsManager && isOnlyLeader ? false : !isWorkerLocationRestricted || false;
                    
                    return Ok(new LocationEntryTypeResponse
                    {
                        Success = false,
                        Message = "Worker coordinates do not match any assigned active locations",
                        IsLocationRestricted = isWorkerLocationRestricted,
                        CheckResult = LocationCheckResult.NotInAssignedLocation,
                        CanActForSelf = canWorkerActForSelf,
                        CanActForOthers = canActAsManager,
                        IsAuthorizedOverride = false
                    });
                }
                else
                {
                    // An unrestricted worker outside every assigned location is still accepted,
                    // with the default non-work-from-home entry type, and may act for self.
                    var defaultGroup = _vHrCalendarEntryTypeGroupManager.Get().Where(g => g.AcGroup == "W" && g.AcWorkFromHome == "F").FirstOrDefault();
                    
                    return Ok(new LocationEntryTypeResponse
                    {
                        Success = true,
                        Message = "Worker can work from anywhere - not currently in any assigned location",
                        IsLocationRestricted = isWorkerLocationRestricted,
                        LocationCode = string.Empty,
                        LocationName = "Remote Work",
                        EntryType = defaultGroup?.AcEntryType ?? string.Empty,
                        EntryTypeName = defaultGroup?.AcName ?? "Standard Work",
                        IsWorkFromHome = false,
                        CheckResult = LocationCheckResult.NoLocationRestrictions,
                        CanActForSelf = !canActAsManager && isOnlyLeader ? true : !isWorkerLocationRestricted || true,
                        CanActForOthers = canActAsManager,
                        IsAuthorizedOverride = false
                    });
                }
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.CheckLocationEntryType", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Uses ray casting with the even-odd rule, treating longitude as x and latitude as y. It
        /// returns false for an empty geometry string, for fewer than three parsed vertices, and
        /// for any exception. For example, with the square ring (0,0),(10,0),(10,10),(0,10),(0,0)
        /// in lon,lat order, the point lon 5, lat 5 crosses only the right edge and gives true,
        /// while lon 15 crosses no edge and gives false.
        /// </summary>
        private bool IsPointInPolygon(double latitude, double longitude, string polygonString)
        {
            if (string.IsNullOrEmpty(polygonString))
                return false;

            try
            {
                var coordinates = ParsePolygonCoordinates(polygonString);
                if (coordinates.Count < 3)
                {
                    return false;
                }

                _logger.LogInformation($"Testing point ({latitude}, {longitude}) against polygon with {coordinates.Count} vertices");

                bool inside = false;
                // j always holds the previous vertex, starting with the last one, so each pass
                // tests the edge from vertex j to vertex i.
                int j = coordinates.Count - 1;

                for (int i = 0; i < coordinates.Count; i++)
                {
                    double xi = coordinates[i].longitude;
                    double yi = coordinates[i].latitude;
                    double xj = coordinates[j].longitude;
                    double yj = coordinates[j].latitude;

                    // An edge counts only if it straddles the point's latitude. That also means yi
                    // and yj differ, so the division cannot be by zero. The second test asks
                    // whether the edge's crossing at that latitude lies east of the point.
                    if (((yi > latitude) != (yj > latitude)) &&
                        (longitude < (xj - xi) * (latitude - yi) / (yj - yi) + xi))
                    {
                        inside = !inside;
                    }
                    j = i;
                }

                _logger.LogInformation($"Point-in-polygon result: {inside}");
                return inside;
            }
            catch (Exception e)
            {
                _logger.LogError("Error in IsPointInPolygon: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Turns a polygon text of the form POLYGON((x y, x y, …)) into a closed list of vertices.
        /// Only the exact text "POLYGON((" and every "))" are removed; with any other spelling, the
        /// leftover text stays in the first pair, which then fails the two-part check and is
        /// dropped. On any exception an empty list is returned, which makes IsPointInPolygon report
        /// false.
        /// </summary>
        private List<(double latitude, double longitude)> ParsePolygonCoordinates(string polygonString)
        {
            var coordinates = new List<(double latitude, double longitude)>();
            
            try
            {
                var cleanPolygon = polygonString.Replace("POLYGON((", "").Replace("))", "").Trim();
                var points = cleanPolygon.Split(',');
                
                _logger.LogInformation($"Parsing polygon with {points.Length} coordinate pairs");
                
                foreach (var point in points)
                {
                    var trimmedPoint = point.Trim();
                    // Splitting on spaces with RemoveEmptyEntries lets a pair such as "1  2", with
                    // two spaces, still give exactly two parts.
                    var coords = trimmedPoint.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    
                    if (coords.Length == 2)
                    {
                        // Parsing uses the invariant culture, so the decimal separator must be a
                        // dot. A pair where either number fails to parse is logged and skipped.
                        if (double.TryParse(coords[0], System.Globalization.NumberStyles.Float, 
                                          System.Globalization.CultureInfo.InvariantCulture, out double lat) &&
                            double.TryParse(coords[1], System.Globalization.NumberStyles.Float, 
                                          System.Globalization.CultureInfo.InvariantCulture, out double lon))
                        {
                            // The first number is stored as longitude and the second as latitude,
                            // which follows the x y order of the text. For example, "POLYGON((1 2,
                            // 3 2, 3 4))" gives (lat 2, lon 1), (lat 2, lon 3), (lat 4, lon 3).
                            coordinates.Add((latitude: lon, longitude: lat));
                            _logger.LogInformation($"Parsed coordinate: ({lon}, {lat})");
                        }
                        else
                        {
                            _logger.LogWarning($"Failed to parse coordinate pair: '{trimmedPoint}'");
                        }
                    }
                    else
                    {
                        _logger.LogWarning($"Invalid coordinate pair format: '{trimmedPoint}' - expected 2 parts, got {coords.Length}");
                    }
                }
                
                if (coordinates.Count > 0)
                {
                    var first = coordinates.First();
                    var last = coordinates.Last();
                    
                    // If the first and last vertices differ, a copy of the first is appended to
                    // close the ring. In the example above this makes four entries. The ray cast
                    // works on either form.
                    if (first.latitude != last.latitude || first.longitude != last.longitude)
                    {
                        coordinates.Add(coordinates.First());
                    }
                }
                
                _logger.LogInformation($"Successfully parsed {coordinates.Count} coordinates");
                return coordinates;
            }
            catch (Exception e)
            {
                _logger.LogError($"Error parsing polygon coordinates: {e.Message}");
                return new List<(double latitude, double longitude)>();
            }
        }

        #endregion

        #region Supervisors

        /// <summary>
        /// Lists the subordinates of the given supervisor, filtered by searchTerm and by the
        /// caller's user id. Each row is mapped with its active flag as a boolean, a size-adjusted
        /// photo, and a letter avatar.
        /// </summary>
        [HttpGet]
        [Route("subordinates/{supervisorWorker}")]
        public ActionResult<IEnumerable<SubordinateEmployee>> GetSubordinates(string supervisorWorker, string searchTerm = "")
        {
            try
            {
                var subordinates = _vhrPrsnManager.GetLeaderWorkersLookupItems(supervisorWorker, UserClaimsHelper.Id(User), searchTerm);
                return Ok(subordinates
                    .Select(x => new SubordinateEmployee
                    {
                        Worker = x.AcWorker,
                        Name = x.AcName,
                        Surname = x.AcSurname,
                        Department = x.AcDept,
                        Job = x.AcJob,
                        Active = BooleanHelper.FlagToBoolean(x.AcActive),
                        Email = x.AcEmail,
                        ProfilePhoto = ImageHelper.GetOptimalSizeImage(x.AcIcon),
                        Avatar = ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname)
                    })
                    .ToList());
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.GetSubordinates", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        [HttpGet]
        [Route("subordinate-codes/{supervisorWorker}")]
        public ActionResult<List<string>> GetSubordinateCodes(string supervisorWorker)
        {
            try
            {
                var subordinateCodes = _vhrPrsnManager.GetLeaderWorkersCodes(supervisorWorker);
                // A null result from the manager is returned as an empty list.
                return subordinateCodes ?? new List<string>();
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.GetSubordinateCodes", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Returns the worker's active leaders as the worker group manager supplies them, without
        /// mapping.
        /// </summary>
        [HttpGet]
        [Route("supervisors/{worker}")]
        public ActionResult<IEnumerable<ThrPrsnWorkerGroup>> GetSupervisors(string worker)
        {
            try
            {
                var supervisors = _thrPrsnWorkerGroupManager.GetActiveLeaders(worker);
                return Ok(supervisors);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.GetSupervisors", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Replaces the worker's leaders with the given list of supervisor worker codes, stamped
        /// with the caller's id, and returns what the manager reports.
        /// </summary>
        [HttpPost]
        [Route("update-supervisors/{worker}")]
        public ActionResult<IEnumerable<ThrPrsnWorkerGroup>> UpdateSupervisors(string worker, [FromBody] List<string> supervisorWorkers)
        {
            try
            {
                var updatedSupervisors = _thrPrsnWorkerGroupManager.UpdateLeaders(worker, supervisorWorkers, UserClaimsHelper.Id(User));
                return Ok(updatedSupervisors);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.UpdateSupervisors", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        #endregion

        #region Avatar

        /// <summary>
        /// Stores a profile photo. A missing or empty photo gives 400, and an oversized one also
        /// gives 400. Otherwise the image is resized to 128 by 128 before the manager stores it and
        /// the change is saved.
        /// </summary>
        [HttpPost("upload-profile-photo")]
        public ActionResult<StatusResponse> UploadProfilePhoto(EmployeePhoto model)
        {
            try
            {
                if (model?.Photo == null || model.Photo.Length == 0)
                {
                    return BadRequest("No image provided");
                }

                if (!ImageResizeHelper.ValidateFileSize(model.Photo))
                {
                    return BadRequest("File size exceeds maximum allowed (10MB)");
                }

                model.Photo = ImageResizeHelper.ResizeImage(model.Photo, 128, 128);
                _thrPrsnManager.SaveProfilePhoto(model, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return Ok();
            }
            catch (Exception e)
            {
                LogError("Employee.UploadProfilePhoto", e.Message);
                return StatusCode(500);
            }
        }

        #endregion

        #region HelperMethods
        /// <summary>
        /// Builds the full Employee contract for one worker, or for the first employee when the
        /// code is empty. It maps the view row and then adds post and birth city names, the photo
        /// and avatar, residences, contact addresses, subject contact, employment statuses and
        /// family members. If the mapping gives null, no further lookups run and null is returned.
        /// </summary>
        private Contracts.v2.Employee GetEmployeeBasicData(string worker)
        {
            VHrPrsnAutho q;
            if (string.IsNullOrEmpty(worker))
            {
                q = _vhrPrsnManager.GetFirstEmployee();
            }
            else
            {
                q = _vhrPrsnManager.GetById(worker);
            }

            var employee = _mapper.Map<Contracts.v2.Employee>(q);

            if (employee != null)
            {
                var post = _postManager.GetById(employee.Post);
                // For example, post "AB1" whose name is "Town" gives "AB1 Town". An unknown post
                // gives "AB1 " with a trailing space.
                employee.PostFullName = $"{employee.Post} {post?.AcName}";
                var birthPost = _postManager.GetById(employee.BirthPlace);
                employee.BirthCity = birthPost?.AcName;
                employee.ProfilePhoto = ImageHelper.GetOptimalSizeImage(q?.AcIcon);
                employee.Avatar = ImageHelper.GetWorkerLetterAvatar(q?.AcWorker, q?.AcName, q?.AcSurname);

                // These lookups use the worker code from the view row rather than the argument, so
                // the first-employee case also gets the right children.
                var residences = _thrPrsnResidManager.GetByWorker(q?.AcWorker).ToList();
                var contacts = _subjectContactAddressV2Manager.GetWorkerContactData(q?.AcWorker).ToList();
                employee.Residences = _mapper.Map<List<PersonResidence>>(residences);
                employee.ContactAddresses = _mapper.Map<List<SubjectContactAddress>>(contacts);
                employee.SubjectContact = _subjectContactManager.GetContactForSubject(q?.AcWorker)?.AcSubject;

                //Employment statuses
                employee.EmploymentStatuses = _thrPrsnStatusManager.GetWorkerStatusesById(q?.AcWorker).Select(x => x.acStatus);

                var familyMembers = _vHrPrsnFamilyMemberManager.GetEmployeeFamilyMembers(q?.AcWorker);
                // ProjectTo is applied to the manager's family member source, so the members stay
                // a projection and are not copied into a list at this point.
                employee.FamilyMembers = _mapper.ProjectTo<EmployeeFamilyMember>(familyMembers);

            }

            return employee;
        }

        /// <summary>
        /// Fills each residence's City from the first post that matches its post code and country;
        /// the city is null if none matches. It then hands the residence list and the mapped
        /// contact addresses to their V2 managers, stamped with the caller's id.
        /// </summary>
        private void SaveResidenceAndContactData(string worker, IEnumerable<PersonResidence> residences, IEnumerable<SubjectContactAddress> contactAddresses)
        {
            foreach (var residence in residences)
            {
                var post = _postManager.GetFiltered(residence.Post, residence.Country).FirstOrDefault();
                residence.City = post?.AcName;
            }

            _thrPrsnResidV2Manager.AddPersonResidences(new EmployeeContactData
            {
                WorkerCodeId = worker,
                Residences = residences
            }, UserClaimsHelper.Id(User));

            //Adding contact address(s)
            var contactAddresesData = _mapper.Map<IEnumerable<THeSetSubjContactAddress>>(contactAddresses);

            var subjectContact = _subjectContactManager.GetContactForSubject(worker);

            // The addresses are attached to the worker's subject contact, which may be null if the
            // worker has none.
            _subjectContactAddressV2Manager.AddContactData(contactAddresesData, subjectContact, UserClaimsHelper.Id(User));
        }

        /// <summary>
        /// Brings the stored family members in line with the given list. Stored members whose AnId
        /// is absent from the list are deleted. Then each incoming member is updated if its worker
        /// and AnId pair exists, and added otherwise. For example, stored ids 1, 2 and 3 with
        /// incoming 1, 3 and a new member with id 0 give: delete 2, update 1 and 3, add the new
        /// one.
        /// </summary>
        private void SaveFamilyMembers(string worker, IEnumerable<EmployeeFamilyMember> familyMembers)
        {
            // Incoming members with AnId 0 are new and cannot protect a stored row from deletion,
            // so they are left out of the keep list.
            var anIds = familyMembers.Where(s => s.AnId != 0).Select(a => a.AnId).ToList();
            var res = _vHrPrsnFamilyMemberManager.GetEmployeeFamilyMembers(worker)
                                                    .Where(x => !anIds.Contains(x.AnId))
                                                    .Select(x => x.AnId)
                                                    .ToList();
            foreach (var id in res)
            {
                _tHrPrsnFamilyMemberManager.Delete(worker, id);
            }
            foreach (var member in familyMembers)
            {
                member.AdDateBirth = member.AdDateBirth?.Date;
                // The lookup uses the worker argument, but the mapped entity that is saved carries
                // whatever worker the member object holds.
                var dbFamilyMember = _vHrPrsnFamilyMemberManager.GetEmployeeFamilyMember(worker, member.AnId);
                if (dbFamilyMember != null)
                {
                    _tHrPrsnFamilyMemberManager.Update(_mapper.Map<THrPrsnFamilyMember>(member));
                }
                else
                {
                    _tHrPrsnFamilyMemberManager.Add(_mapper.Map<THrPrsnFamilyMember>(member));
                }
            }
        }

        /// <summary>
        /// Writes a structured error entry with the HR area, the caller's domain and user name from
        /// the claims, and the given action name and message. Only the exception message is logged,
        /// not the stack trace.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogAreaType.HR,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message,
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
        }

        /// <summary>
        /// Reports whether the worker's location restriction flag is set. No permission helper is
        /// called here.
        /// </summary>
        [HttpGet]
        [Route("location-restriction/{worker}")]
        public ActionResult<bool> GetWorkerLocationRestriction(string worker)
        {
            try
            {
                var hasRestriction = _thrPrsnManager.IsWorkerLocationRestricted(worker);
                return Ok(hasRestriction);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.GetWorkerLocationRestriction", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Sets or clears the worker's location restriction after the same update check used for
        /// geofence edits. It calls no _unitOfWork.Save; the manager call is the only write here.
        /// </summary>
        [HttpPut]
        [Route("location-restriction/{worker}")]
        public ActionResult SetWorkerLocationRestriction(string worker, [FromBody] bool isRestricted)
        {
            if (!CanUpdateEmployeeLocations(worker))
                return StatusCode(StatusCodes.Status403Forbidden);

            try
            {
                _thrPrsnManager.SetWorkerLocationRestriction(worker, isRestricted, UserClaimsHelper.Id(User));
                return Ok();
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.SetWorkerLocationRestriction", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Returns the codes of all workers whose location restriction is set.
        /// </summary>
        [HttpGet]
        [Route("location-restrictions")]
        public ActionResult<List<string>> GetRestrictedWorkers()
        {
            try
            {
                var restrictedWorkers = _thrPrsnManager.GetRestrictedWorkers();
                return Ok(restrictedWorkers);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.GetRestrictedWorkers", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        [HttpGet]
        [Route("geofencing-enabled")]
        public ActionResult<object> IsGeofencingEnabled()
        {
            try
            {
                // The same rule as in CheckLocationEntryType: only "F" means disabled, and a
                // missing row counts as enabled. The answer is an object of the form { enabled:
                // true/false }.
                var geofenceSetting = _thrParam2Manager.Get().FirstOrDefault()?.AcGeofenceRestrict;
                var isEnabled = geofenceSetting != "F";
                return Ok(new { enabled = isEnabled });
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.IsGeofencingEnabled", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>
        /// Read right for a worker's geofences. Without the "GR_WR" granule, access needs the
        /// caller to have no granule at all, plus the read right for own or others' data that fits
        /// the target. With that granule, the own right is enough for the caller's own worker, but
        /// others can be read only by a leader-only caller who also has the others right.
        /// </summary>
        private bool CanAccessEmployeeLocations(string worker)
        {
            var canAccessOwn = _userAuthService.CanRead("HRKEDLVCPODATKIOGEOFENCING") && _userAuthService.IsIdentityWorker(worker);
            var canAccessOthers = _userAuthService.CanRead("HRKEDELAVCIPODATKIOGEOFENCING") && !_userAuthService.IsIdentityWorker(worker);
            
            if (!_userAuthService.HasGranule("GR_WR"))
                return !_userAuthService.HasAnyGranule() && (canAccessOwn || canAccessOthers);
            
            return canAccessOwn || (_userAuthService.IsPersonOnlyLeader() && canAccessOthers);
        }

        /// <summary>
        /// The same decision table as CanAccessEmployeeLocations, using write rights. It is used by
        /// create, update, copy, the restriction setter and bulk assignment.
        /// </summary>
        private bool CanUpdateEmployeeLocations(string worker)
        {
            var canUpdateOwn = _userAuthService.CanWrite("HRKEDLVCPODATKIOGEOFENCING") && _userAuthService.IsIdentityWorker(worker);
            var canUpdateOthers = _userAuthService.CanWrite("HRKEDELAVCIPODATKIOGEOFENCING") && !_userAuthService.IsIdentityWorker(worker);
            
            if (!_userAuthService.HasGranule("GR_WR"))
                return !_userAuthService.HasAnyGranule() && (canUpdateOwn || canUpdateOthers);
            
            return canUpdateOwn || (_userAuthService.IsPersonOnlyLeader() && canUpdateOthers);
        }

        /// <summary>
        /// The same decision table using delete rights, applied to the owner of the geofence being
        /// deleted.
        /// </summary>
        private bool CanDeleteEmployeeLocations(string worker)
        {
            var canDeleteOwn = _userAuthService.CanDelete("HRKEDLVCPODATKIOGEOFENCING") && _userAuthService.IsIdentityWorker(worker);
            var canDeleteOthers = _userAuthService.CanDelete("HRKEDELAVCIPODATKIOGEOFENCING") && !_userAuthService.IsIdentityWorker(worker);
            
            if (!_userAuthService.HasGranule("GR_WR"))
                return !_userAuthService.HasAnyGranule() && (canDeleteOwn || canDeleteOthers);
            
            return canDeleteOwn || (_userAuthService.IsPersonOnlyLeader() && canDeleteOthers);
        }
        #endregion


        /// <summary>
        /// Bulk-assigns one location and a restriction flag to a filtered set of active workers.
        /// Any worker the caller may not update, or who already has the location, is recorded as an
        /// error and skipped. The response lists the processed workers, the errors and the counts.
        /// </summary>
        [HttpPost]
        [Route("multiply-locations")]
        public ActionResult<Contracts.LocationGeoFencing.BulkAssignLocationResult> MultiplyLocations([FromBody] Contracts.LocationGeoFencing.BulkAssignLocationRequest request)
        {
            try
            {
                if (request == null)
                {
                    return BadRequest("Request data is required");
                }

                var result = new Contracts.LocationGeoFencing.BulkAssignLocationResult();
                var workersToProcess = new List<string>();

                // The filters below are optional and combine with AND; with none set, every row
                // from GetActiveNoAuth is processed.
                var workersQuery = _thrPrsnManager.GetActiveNoAuth().AsQueryable();

                if (request.Workers != null && request.Workers.Any())
                {
                    workersQuery = workersQuery.Where(w => request.Workers.Contains(w.AcWorker));
                }

                if (!string.IsNullOrEmpty(request.Department))
                {
                    workersQuery = workersQuery.Where(w => w.AcDept == request.Department);
                }

                if (!string.IsNullOrEmpty(request.Job))
                {
                    workersQuery = workersQuery.Where(w => w.AcJob == request.Job);
                }

                // When ActiveWorkers is set, only rows whose AcActive is "T" remain.
                if (request.ActiveWorkers)
                {
                    workersQuery = workersQuery.Where(w => w.AcActive == "T");
                }

                workersToProcess = workersQuery.Select(w => w.AcWorker).ToList();
                // TotalWorkers counts the rows before Distinct, so a worker code that appears
                // twice is counted twice, even though the loop handles it once.
                result.TotalWorkers = workersToProcess.Count;

                foreach (var worker in workersToProcess.Distinct())
                {
                    try
                    {
                        if (!CanUpdateEmployeeLocations(worker))
                        {
                            result.Errors.Add(new Contracts.LocationGeoFencing.BulkAssignLocationError
                            {
                                Worker = worker,
                                ErrorType = "Permission",
                                ErrorMessage = $"No permission to update locations for worker {worker}"
                            });
                            continue;
                        }

                        // Without a Location, no geofence is created, but the restriction flag
                        // below is still set for every permitted worker.
                        if (!string.IsNullOrEmpty(request.Location))
                        {
                            var existingGeofence = _tHrPrsnGeofenceManager.GetGeofencesForUser(worker)
                                .FirstOrDefault(g => g.LocationCode == request.Location);

                            if (existingGeofence != null)
                            {
                                result.Errors.Add(new Contracts.LocationGeoFencing.BulkAssignLocationError
                                {
                                    Worker = worker,
                                    ErrorType = "Duplicate",
                                    ErrorMessage = $"Location {request.Location} already assigned to worker {worker}"
                                });
                                continue;
                            }

                            // The new AnId is the next one after the worker's current highest
                            // AnId, the same rule as in CreateGeofenceLocation.
                            var maxAnId = _tHrPrsnGeofenceManager.GetMaxAnIdForWorker(worker);
                            var newAnId = maxAnId + 1;

                            var entity = new THrPrsnGeofence
                            {
                                AcWorker = worker,
                                AcLocation = request.Location,
                                AcActive = BooleanHelper.BooleanToFlag(true),
                                AdDateFrom = request.DateFrom,
                                AdDateTo = request.DateTo,
                                AcNote = string.Empty,
                                AnId = newAnId,
                                AnUserIns = UserClaimsHelper.Id(User),
                                AdTimeIns = DateTime.Now
                            };

                            _tHrPrsnGeofenceManager.Create(entity);
                        }

                        // This line runs for every permitted worker who is not a duplicate,
                        // whether or not a location was given.
                        _thrPrsnManager.SetWorkerLocationRestriction(worker, request.LocationRestriction, UserClaimsHelper.Id(User));

                        result.SuccessfulAssignments++;
                        result.ProcessedWorkers.Add(worker);
                    }
                    catch (Exception ex)
                    {
                        // An exception for one worker is recorded in that worker's error entry,
                        // and processing continues with the next worker.
                        result.Errors.Add(new Contracts.LocationGeoFencing.BulkAssignLocationError
                        {
                            Worker = worker,
                            ErrorType = "Error",
                            ErrorMessage = $"Error processing worker {worker}: {ex.Message}"
                        });
                    }
                }

                // Save runs only when at least one worker succeeded. If none did, only the error
                // list is returned and nothing is saved.
                if (result.SuccessfulAssignments > 0)
                {
                    _unitOfWork.Save();
                }

                return Ok(result);
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.MultiplyLocations", e.Message);
                // Unlike most actions here, this one puts the exception message into the 500
                // response body.
                return StatusCode(StatusCodes.Status500InternalServerError, "Internal server error: " + e.Message);
            }
        }

        /// <summary>
        /// Returns the location of the subject linked to the worker's subject contact, in the form
        /// { location: "…" }. A missing contact, an empty subject code or an unknown subject all
        /// give an empty string, not an error.
        /// </summary>
        [HttpGet]
        [Route("worker-subject-location/{worker}")]
        public ActionResult<object> GetWorkerSubjectLocation(string worker)
        {
            try
            {
                if (string.IsNullOrEmpty(worker))
                {
                    return BadRequest("Worker is required");
                }

                var employeeContact = _subjectContactManager.GetContactForSubject(worker);
                if (employeeContact == null || string.IsNullOrEmpty(employeeContact.AcSubject))
                {
                    return Ok(new { location = string.Empty });
                }

                var subject = _subjectManager.GetById(employeeContact.AcSubject);
                if (subject == null)
                {
                    return Ok(new { location = string.Empty });
                }

                return Ok(new { location = subject.AcLocation ?? string.Empty });
            }
            catch (Exception e)
            {
                LogError("EmployeeV2.GetWorkerSubjectLocation", e.Message);
                return StatusCode(StatusCodes.Status500InternalServerError, "Internal server error: " + e.Message);
            }
        }

        /// <summary>
        /// Copies every editable field from the contract onto the stored person, turning nulls into
        /// empty strings, and saves it through the person manager. It then updates the linked
        /// subject's tax fields, address, post, country and active flag according to the system
        /// localization. It can also flip the user contact's active state, and it rewrites the
        /// employment statuses.
        /// </summary>
        private void UpdateEmployeeData(THrPrsn employeeData, Contracts.v2.Employee employee)
        {
            var post = _postManager.GetById(employee.BirthPlace);

            employeeData.AcName = employee.Name ?? string.Empty;
            employeeData.AcSurname = employee.Surname ?? string.Empty;
            employeeData.AcPost = employee.Post ?? string.Empty;
            employeeData.AcStreet = employee.Address ?? string.Empty;
            employeeData.AcCountry = employee.Country ?? string.Empty;
            employeeData.AcCountryCitizenship = employee.CountryCitizenship ?? string.Empty;
            employeeData.AcRegNo = employee.RegNo ?? string.Empty;
            employeeData.AcTaxId = employee.TaxId ?? string.Empty;
            employeeData.AcVatcodePrefix = employee.TaxIdPrefix  ?? string.Empty;
            employeeData.AcUcn = employee.IdentificationNumber ?? string.Empty;
            employeeData.AcEmploymentType = employee.EmploymentType ?? string.Empty;
            employeeData.AcDept = employee.Department ?? string.Empty;
            employeeData.AcJob = employee.Job ?? string.Empty;
            // The birth date is stored as sent. Only the marital date below is truncated to its
            // date part.
            employeeData.AdDateBirth = employee.Birth;
            employeeData.AcBirthPost = employee.BirthPlace ?? string.Empty;
            employeeData.AcCountryBirth = employee.BirthCountry ?? string.Empty;
            employeeData.AcStatus = employee.Status ?? string.Empty;
            employeeData.AcEmail = employee.Email ?? string.Empty;
            employeeData.AcCarRegNo = employee.VehicleRegistrationNumber ?? string.Empty;
            employeeData.AcSex = employee.Gender ?? string.Empty;
            employeeData.AcActive = BooleanHelper.BooleanToFlag(employee.Active) ?? string.Empty;
            employeeData.AcCityBirth = post?.AcName ?? string.Empty;
            employeeData.AcHolidayLoc = employee.HolidayLoc ?? string.Empty;
            employeeData.AcReligion = employee.Religion ?? string.Empty;
            // Localization is cleared here and restored below only under the same MK rule that
            // Create uses.
            employeeData.AcLocalization = string.Empty;
            employeeData.AcMiddleName = employee.MiddleName ?? string.Empty;

            employeeData.AcBirthSurname = employee.BirthSurname ?? string.Empty;
            employeeData.AcSufix = employee.Suffix ?? string.Empty;
            employeeData.AcPrefix = employee.Prefix ?? string.Empty;

            employeeData.AcZzzsnumber = employee.Zzzsnumber ?? string.Empty;
            employeeData.AcMaritalStatus = employee.MaritalStatus ?? string.Empty;
            employeeData.AdMaritalDate = employee.MaritalDate?.Date;
            employeeData.AcPrivatCar = BooleanHelper.BooleanToFlag(employee.IsPrivateVehicle);
            employeeData.AcSingleParent = BooleanHelper.BooleanToFlag(employee.SingleParent);

            // The person manager returns a worker code, and that code is used to load the subject
            // that gets updated below.
            string anWorker = _thrPrsnManager.Update(employeeData, UserClaimsHelper.Id(User));

            var subject = _subjectManager.GetById(anWorker);
            string countryFullName = string.Empty;

            var loc = Localization.Parse(
                   _tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());

            // Under BG localization the tax id is stored in the subject's AcPin field. Under BG
            // and MK the subject's AcCode is left alone, and under any other localization AcCode
            // takes the tax id, or an empty string when the tax id is null.
            if (loc == Localization.Code.BG)
            {
                subject.AcPin = employee.TaxId;
            }

            if (loc == Localization.Code.MK || employeeData.AcHolidayLoc == Localization.CodeToString(Localization.Code.MK))
            {
                employeeData.AcLocalization = employee.Localization ?? string.Empty;
            }

            switch (loc)
            {
                case Localization.Code.BG:
                    break;
                case Localization.Code.MK:
                    break;
                default:
                    subject.AcCode = employee.TaxId == null ? string.Empty : employee.TaxId;
                    break;
            }
            // The subject's country is derived from the first two characters of the post code,
            // read as an ISO code. For example, post "AB123" looks up "AB". A post shorter than
            // two characters, or an unknown code, leaves the country empty.
            if (employeeData.AcPost != null && employeeData.AcPost.Length > 1)
            {
                var countryCode = employeeData.AcPost[..2];
                countryFullName = _countryManager.GetByISOCode(countryCode)?.AcCountry ?? string.Empty;
            }

            subject.AcAddress = employeeData.AcStreet == null ? string.Empty : employeeData.AcStreet;
            subject.AcPost = employeeData.AcPost == null ? string.Empty : employeeData.AcPost;
            subject.AcCountry = countryFullName;
            subject.AcActive = employeeData.AcActive;

            // When ChangeUserStatus is set, the user contact's active flag is flipped: "T" becomes
            // "F", and any other value becomes "T". A worker without a user contact is skipped.
            if (employee.ChangeUserStatus)
            {
                var userContact = _theSetSubjContactManager.GetByWorker(employeeData.AcWorker);
                if (userContact != null)
                {
                    userContact.AcActive = userContact.AcActive == "T" ? "F" : "T";
                    _theSetSubjContactManager.Update(userContact);
                }
            }
            // The subject is mapped back to THeSetSubj and updated with the caller's id. Then the
            // statuses from the request replace the worker's statuses.
            _theSubjectManager.Update(_mapper.Map<THeSetSubj>(subject), UserClaimsHelper.Id(User));
            _thrPrsnStatusV2Manager.UpdateWorkerStatuses(employeeData.AcWorker, employee.EmploymentStatuses, UserClaimsHelper.Id(User));
        }

        /// <summary>
        /// A caller editing someone else needs the "others" write right, and a caller editing their
        /// own worker record needs the "own" write right. Holding only one of the two does not
        /// cover the other case.
        /// </summary>
        private bool CanUpdateEmployeeData(string worker)
        {
            return (_userAuthService.CanWrite("HRKEDELAVCIPODATKIOOSNOVNI") && !_userAuthService.IsIdentityWorker(worker))
                || (_userAuthService.CanWrite("HRKEDLVCPODATKIOOSNOVNI") && _userAuthService.IsIdentityWorker(worker));
        }

        /// <summary>
        /// Uses the same own-versus-others split as CanUpdateEmployeeData, with the note rights.
        /// </summary>
        private bool CanUpdateEmployeeNote(string worker)
        {
            return (_userAuthService.CanWrite("HRKEDELAVCINOTE") && !_userAuthService.IsIdentityWorker(worker))
                || (_userAuthService.CanWrite("HRKEDLVCNOTE") && _userAuthService.IsIdentityWorker(worker));
        }

        /// <summary>
        /// For the caller's own worker record, the "own" family member write right is needed, and
        /// the caller must have no granule or have "GR_WR". For another worker, the "others" right
        /// is needed, and the caller must have no granule or be a leader-only caller with "GR_WR".
        /// </summary>
        private bool CanUpdateFamilyMembers(string worker)
        {
            // Here HasAnyGranule tells whether the caller has any granule at all. When it is
            // false, the granule conditions are skipped and only the write right decides.
            var headerData = _userAuthService.HasAnyGranule();
            var hasGrWR = headerData && _userAuthService.HasGranule("GR_WR");
            var isOwnWorker = _userAuthService.IsIdentityWorker(worker);
            if ((isOwnWorker && (!headerData || hasGrWR) && _userAuthService.CanWrite("HRKEDLVCPODATKIODC"))
                || (!isOwnWorker && (!headerData || (hasGrWR && _userAuthService.IsPersonOnlyLeader())) && _userAuthService.CanWrite("HRKEDELAVCIPODATKIODC")))
            {
                return true;
            }

            return false;
        }
    }
}
