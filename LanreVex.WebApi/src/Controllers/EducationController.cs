/*
 * Serves an authorized HTTP API for worker education records: filtered and paged listing, reading
 * one record together with the other workers registered for the same education, and creating,
 * updating, copying and deleting records, plus dropdown and default data for forms. Reads go
 * through _vHrPrsnFuncKnowAuthoManager and writes through _tHrPrsnFuncKnowManager, and results are
 * mapped to contract types with the base class's AutoMapper instance. A registration group is the
 * set of records sharing name, performer and type. PopulateEducationPagedRequest builds that
 * three-field filter, and several actions reapply it after a change to return the refreshed group
 * ordered by date. New rows get a per-worker AnId one above that worker's last one.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action needs an authenticated user, and the helpers below read the user id from its
    /// claims through UserClaimsHelper.
    /// </summary>
    [Authorize]
    [Route("api/v1/education")]
    public class EducationController : PantheonController
    {
        /// <summary>
        /// Read-side manager used for paged listing and single lookups by QId; its records carry
        /// AcFuncKnow, AcPerformer and AcType, which define the registration group.
        /// </summary>
        private readonly IVHrPrsnFuncKnowAuthoManager _vHrPrsnFuncKnowAuthoManager;
        /// <summary>
        /// Write-side manager: Add, Update, Delete, DeleteEducations, GetByQId and
        /// GetLastAnIdByWorker are all called on it.
        /// </summary>
        private readonly ITHrPrsnFuncKnowManager _tHrPrsnFuncKnowManager;
        /// <summary>
        /// Catalogue of subject educations, used for dropdown names and performers, lookups and
        /// matching a record to its catalogue entry.
        /// </summary>
        private readonly IVHrSetSubjEducationManager _vHrSetSubjEducationManager;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager;
        private readonly IThrPrsnWorkerGroupManager _thrPrsnWorkerGroupManager;
        private readonly ICurrencyManager _currencyManager;

        public EducationController(IMapper mapper,
                                   IVHrPrsnFuncKnowAuthoManager vHrPrsnFuncKnowAuthoManager,
                                   IVHrSetSubjEducationManager vHrSetSubjEducationManager,
                                   ITHrPrsnFuncKnowManager tHrPrsnFuncKnowManager,
                                   IvhrPrsnManager vhrPrsnManager,
                                   IThrPrsnManager thrPrsnManager,
                                   ITPaUserPrsnSettingManager tPaUserPrsnSettingManager,
                                   IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager,
                                   ICurrencyManager currencyManager) : base(mapper)
        {
            _vHrPrsnFuncKnowAuthoManager = vHrPrsnFuncKnowAuthoManager;
            _vHrSetSubjEducationManager = vHrSetSubjEducationManager;
            _tHrPrsnFuncKnowManager = tHrPrsnFuncKnowManager;
            _vhrPrsnManager = vhrPrsnManager;
            _thrPrsnManager = thrPrsnManager;
            _tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
            _thrPrsnWorkerGroupManager = thrPrsnWorkerGroupManager;
            _currencyManager = currencyManager;
        }

        [HttpGet]
        public ActionResult<PagedResult<Education>> Get([FromQuery] EducationPagedRequest pagedRequest)
        {
            // The manager applies the request's filters. The mapped list is then queried in
            // memory, so the DateTo filter, Count and Paginate all run over the whole mapped list.
            var educationsFromDb = _vHrPrsnFuncKnowAuthoManager.Get(pagedRequest);
            var mappedEducations = _mapper.Map<List<Contracts.Education>>(educationsFromDb).AsQueryable();

            // Added additional filter because of combining data with FuncKnow and SubjKnow when only SubjKnow exists
            if (pagedRequest.DateTo.HasValue)
            {
                mappedEducations = mappedEducations.Where(x => x.DateEnd <= pagedRequest.DateTo).AsQueryable();
            }

            // TotalItems is counted after the DateTo filter but before paging, so with 45 matches
            // and a page size of 20 the client gets TotalItems 45 and at most 20 Items.
            return new PagedResult<Education>
            {
                TotalItems = mappedEducations.Count(),
                Items = mappedEducations.Paginate(pagedRequest)
            };
        }

        [HttpGet("{qId}")]
        public ActionResult<EducationData> GetEducation(int qId)
        {
            var result = new EducationData();
            var educationFromDb = _vHrPrsnFuncKnowAuthoManager.GetByQId(qId);
            // Builds a filter from the loaded record's name, performer and type, so
            // RegisteredForEducation lists the group's rows sorted by AdDate.
            var pagedRequest = PopulateEducationPagedRequest(educationFromDb.AcFuncKnow, educationFromDb.AcPerformer, educationFromDb.AcType);
            var registeredForEducationsFromDb = _vHrPrsnFuncKnowAuthoManager.Get(pagedRequest).OrderBy(s => s.AdDate).ToList();
            result.Education = _mapper.Map<Contracts.Education>(educationFromDb);
            result.Currencies = _currencyManager.Get().Select(c => c.AcCurrency).ToList();

            // Matches the record to the catalogue by function, performer and type. FuncKnowValue
            // gets that entry's AnQId, or 0 when no entry matches, so 0 means the record has no
            // catalogue counterpart.
            var subjEducationFromDb = _vHrSetSubjEducationManager.GetSubjectEducation(result.Education.FuncKnow, result.Education.Performer, result.Education.TypeValue);
            result.Education.FuncKnowValue = subjEducationFromDb?.AnQId ?? 0;           

            result.RegisteredForEducation = _mapper.Map<IEnumerable<Contracts.Education>>(registeredForEducationsFromDb);

            return result;
        }

        [HttpGet("subj-education/{id}")]
        public ActionResult<Education> GetSubjEducation(int id)
        {
            var subjKnowEducationFromDb = _vHrSetSubjEducationManager.GetById(id);
            var subjEducation = _mapper.Map<Contracts.Education>(subjKnowEducationFromDb);
            return subjEducation;
        }

        [HttpGet("filter-dropdown-data")]
        public ActionResult<EducationFilterData> GetFilterDropdownData()
        {
            var educationsFromDb = _vHrSetSubjEducationManager.Get();
            var workersLookupItems = GetWorkersLookupItems();
            var leadersFromDb = _vhrPrsnManager.GetFilterDropdownData();
            // The worker code is null when the current user has no person record, and it is passed
            // on unchanged.
            var workerCode = GetWorkerCode();
            // The preselected leader is the first name, alphabetically, among leaders of the
            // user's last active job. FirstOrDefault yields null when there are none.
            var selectedLeader = GetLeadersFromLastActiveJob(workerCode)?.Select(x => x.WorkerName).FirstOrDefault();

            return new EducationFilterData
            {
                Performers = educationsFromDb.Where(x => !string.IsNullOrEmpty(x.AcPerformer)).Select(x => x.AcPerformer),
                Educations = educationsFromDb.Where(x => !string.IsNullOrEmpty(x.AcName)).Select(x => x.AcName),
                EducationTypes = EducationHelper.GetEducationTypes(),
                Workers = workersLookupItems,
                Leaders = leadersFromDb,
                SelectedLeader = selectedLeader
            };
        }

        [HttpGet("defaults-data")]
        public ActionResult<EducationData> GetDefaultsData()
        {
            var result = new EducationData();
            // Gives a create form the same shape GetEducation returns: currencies, an empty
            // Education and an empty registered list.
            result.Currencies = _currencyManager.Get().Select(c => c.AcCurrency);
            result.Education = new Contracts.Education();
            result.RegisteredForEducation = new List<Contracts.Education>();
            return result;
        }

        [HttpGet("registered-workers/{qId}")]
        public ActionResult<List<Contracts.EducationWorker>> GetRegisteredWorkersList(int qId, [FromQuery] Contracts.PagedRequest pagedRequest)
        {
            var educationFromDb = _vHrPrsnFuncKnowAuthoManager.GetByQId(qId);
            // Rebuilds the group filter from the loaded record so only workers in that
            // registration group are returned.
            var pagedRequestForFilter = PopulateEducationPagedRequest(educationFromDb.AcFuncKnow, educationFromDb.AcPerformer, educationFromDb.AcType);
            var educationsFromDb = _vHrPrsnFuncKnowAuthoManager.Get(pagedRequestForFilter);

            // Collects each worker code in the group once, even if a worker holds several rows.
            var workerKeys = educationsFromDb.Select(x => x.AcWorker).ToList().Distinct();

            // The evaluation worker list is filtered in memory against those codes. A group worker
            // missing from GetWorkersForEvaluation is not returned.
            var workersFromDb = _vhrPrsnManager.GetWorkersForEvaluation()
                                               .Where(x => workerKeys.Contains(x.AcWorker));

            return _mapper.Map<IEnumerable<Contracts.EducationWorker>>(workersFromDb).ToList();
        }

        [HttpPost]
        public ActionResult<Contracts.Education> CreateEducation([FromBody] Contracts.Education education)
        {
            // Create assigns the next per-worker AnId before adding. The new row is then re-read
            // through the view manager so the response carries the view's fields.
            var result = Create(education);

            if (result != null)
            {
                var educationFromDb = _vHrPrsnFuncKnowAuthoManager.GetByQId(result.AnQId);
                return _mapper.Map<Contracts.Education>(educationFromDb);
            }

            return null;
        }

        [HttpPost("add-education")]
        public IEnumerable<Contracts.Education> AddEducation([FromBody] Contracts.Education education)
        {
            // Unlike CreateEducation, this returns the whole refreshed registration group rather
            // than the single new record.
            var result = Create(education);

            var pagedRequest = PopulateEducationPagedRequest(result.AcFuncKnow, result.AcPerformer, result.AcType);
            var registeredForEducationsFromDb = _mapper.Map<IEnumerable<Contracts.Education>>(_vHrPrsnFuncKnowAuthoManager.Get(pagedRequest).OrderBy(s => s.AdDate));
            return registeredForEducationsFromDb;
        }

        [HttpPut]
        public ActionResult<Contracts.Education> UpdateEducation([FromBody] Education education)
        {
            // The contract object goes to the manager as is. A null result from the manager gives
            // a null response body.
            var result = _tHrPrsnFuncKnowManager.Update(education);

            if (result != null)
            {
                var educationFromDb = _vHrPrsnFuncKnowAuthoManager.GetByQId(result.AnQId);
                return _mapper.Map<Contracts.Education>(educationFromDb);
            }

            return null;
        }

        [HttpDelete("{qId}")]
        public ActionResult<bool> Delete(int qId)
        {
            var result = _tHrPrsnFuncKnowManager.Delete(qId);
            return result;
        }

        [HttpDelete("delete-registered-education/{qId}")]
        public IEnumerable<Contracts.Education> DeleteRegisteredEducation(int qId)
        {
            // The record is read before deletion because its name, performer and type are needed
            // afterwards to rebuild the group list.
            var educationFromDb = _tHrPrsnFuncKnowManager.GetByQId(qId);
            _tHrPrsnFuncKnowManager.Delete(qId);

            var pagedRequest = PopulateEducationPagedRequest(educationFromDb.AcFuncKnow, educationFromDb.AcPerformer, educationFromDb.AcType);
            var registeredForEducationsFromDb = _mapper.Map<IEnumerable<Contracts.Education>>(_vHrPrsnFuncKnowAuthoManager.Get(pagedRequest).OrderBy(s => s.AdDate));

            return registeredForEducationsFromDb;
        }

        [HttpDelete("delete-worker-from-education/{qId}/{worker}")]
        public IEnumerable<Contracts.Education> DeleteWorkerFromEducation(int qId, string worker)
        {
            var educationFromDb = _tHrPrsnFuncKnowManager.GetByQId(qId);
            // The record's AcWorker is treated as the education's owner and compared with the
            // route's worker by ordinal string equality.
            var isWorkerOwner = educationFromDb.AcWorker;

            // Removes the given worker's rows within the group identified by function, performer
            // and type.
            _tHrPrsnFuncKnowManager.DeleteEducations(educationFromDb.AcFuncKnow, educationFromDb.AcPerformer, educationFromDb.AcType, worker);
            
            // if we delete owner, education is removed and we don't need to return refreshed list
            if(worker == isWorkerOwner)
            {
                return null;
            }

            var pagedRequest = PopulateEducationPagedRequest(educationFromDb.AcFuncKnow, educationFromDb.AcPerformer, educationFromDb.AcType);
            var registeredForEducationsFromDb = _mapper.Map<IEnumerable<Contracts.Education>>(_vHrPrsnFuncKnowAuthoManager.Get(pagedRequest).OrderBy(s => s.AdDate));

            return registeredForEducationsFromDb;
        }

        [HttpGet("copy-education/{qId}")]
        public ActionResult<int> CopyEducation(int qId)
        {
            // Returns the copy's new QId, or a null result when the copy returned null.
            var result = CopyEducationById(qId);
            if (result == null)
            {
                return null;
            }

            return result.AnQId;
        }

        [HttpGet("copy-registered-education/{qId}")]
        public IEnumerable<Contracts.Education> CopyRegisteredEducation(int qId)
        {
            var result = CopyEducationById(qId);
            var pagedRequest = PopulateEducationPagedRequest(result.AcFuncKnow, result.AcPerformer, result.AcType);
            var registeredForEducationsFromDb = _mapper.Map<IEnumerable<Contracts.Education>>(_vHrPrsnFuncKnowAuthoManager.Get(pagedRequest).OrderBy(s => s.AdDate));

            return registeredForEducationsFromDb;
        }

        [HttpPost("copy-educations")]
        public ActionResult<List<int>> CopyEducations([FromBody] IEnumerable<int> qIds)
        {
            var result = new List<int>();
            // Copies run one at a time in input order, so the result lists new QIds in the same
            // order. Input [5, 9] yields two new rows and two ids.
            foreach (var qId in qIds)
            {
                var copiedEducation = CopyEducationById(qId);
                result.Add(copiedEducation.AnQId);
            }

            return result;
        }

        [HttpGet("get-education-worker/{worker}")]
        public EducationWorker GetEducationWorker(string worker)
        {
            var workerFromDb = _vhrPrsnManager.GetById(worker);

            return _mapper.Map<EducationWorker>(workerFromDb);
        }

        [HttpGet("education-lookupitems")]
        public IEnumerable<EducationLookupItemsResult> GetEducationsLookupItems(string searchTerm = "")
        {
            // Projects catalogue entries to QId and Name pairs. An omitted searchTerm is passed to
            // the manager as an empty string.
            var result = _vHrSetSubjEducationManager.GetEducations(searchTerm).Select(x => new EducationLookupItemsResult
            {
                QId = x.AnQId,
                Name = x.AcName,
            }).ToList();

            return result;
        }

        /// <summary>
        /// Each list holds exactly one value, so the filter selects the single name, performer and
        /// type combination of one registration group.
        /// </summary>
        private static EducationPagedRequest PopulateEducationPagedRequest(string funcKnow, string performer, string type)
        {
            return new EducationPagedRequest
            {
                Names = new List<string> { funcKnow },
                Performers = new List<string> { performer },
                SelectedTypes = new List<string> { type}
            };
        }

        /// <summary>
        /// Reuses the loaded entity as the copy. AnQId is cleared to 0 before Add, and the returned
        /// entity's AnQId is what callers report as the copy's id. Both audit timestamps and both
        /// audit users are set to now and the current user.
        /// </summary>
        private THrPrsnFuncKnow CopyEducationById(int qId)
        {
            var educationFromDb = _tHrPrsnFuncKnowManager.GetByQId(qId);
            educationFromDb.AnQId = 0;
            educationFromDb.AdTimeIns = DateTime.Now;
            educationFromDb.AdTimeChg = DateTime.Now;
            educationFromDb.AnUserIns = UserClaimsHelper.Id(User);
            educationFromDb.AnUserChg = UserClaimsHelper.Id(User);

            // The copy gets the worker's last AnId plus one: if that worker's last AnId is 7, the
            // copy gets 8.
            var lastIndex = _tHrPrsnFuncKnowManager.GetLastAnIdByWorker(educationFromDb.AcWorker);
            educationFromDb.AnId = ++lastIndex;
            var result = _tHrPrsnFuncKnowManager.Add(educationFromDb);
            return result;
        }

        private THrPrsnFuncKnow Create(Contracts.Education education)
        {
            // The next AnId comes from the contract's Worker, so numbering continues per worker
            // exactly as in CopyEducationById.
            var educationToCreate = _mapper.Map<THrPrsnFuncKnow>(education);
            var lastIndex = _tHrPrsnFuncKnowManager.GetLastAnIdByWorker(education.Worker);
            educationToCreate.AnId = ++lastIndex;
            return _tHrPrsnFuncKnowManager.Add(educationToCreate);
        }

        private IEnumerable<EmployeeFilterData> GetLeadersFromLastActiveJob(string worker)
        {
            var leadersFromLastActiveJob = _thrPrsnWorkerGroupManager.GetLeadersFromLastActiveJob(worker);
            // WorkerName and WorkerCode both take acWorkerDest, so the list is sorted by worker
            // code.
            return leadersFromLastActiveJob.Select(x => new EmployeeFilterData { WorkerName = x.acWorkerDest, WorkerCode = x.acWorkerDest })
                                           .OrderBy(x => x.WorkerName)
                                           .ToList();
        }

        private List<EmployeeFilterData> GetWorkersLookupItems()
        {
            var worker = GetWorkerCode();
            // The person-only-leader setting is passed to the manager together with the worker
            // code and user id to narrow the workers offered.
            var personOnlyLeader = IsPersonOnlyLeader();
            var workersLookupItems = _vhrPrsnManager.GetFilterDropdownData(worker, UserClaimsHelper.Id(User), personOnlyLeader);
            return workersLookupItems;
        }

        private string GetWorkerCode()
        {
            // Maps the logged-in user id to a worker code. It returns null when no person is
            // linked to the user.
            var workerFromThrPrsn = _thrPrsnManager.GetWorkerByUserId(UserClaimsHelper.Id(User));
            return workerFromThrPrsn?.AcWorker;
        }

        private bool IsPersonOnlyLeader()
        {
            var personSettings = _tPaUserPrsnSettingManager.Get(UserClaimsHelper.Id(User));
            // Defaults to false when the user has no settings row.
            var personOnlyLeader = personSettings?.PersonOnlyLeader ?? false;
            return personOnlyLeader;
        }
    }
}
