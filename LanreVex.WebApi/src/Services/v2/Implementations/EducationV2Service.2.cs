/*
 * Serves education records and their lookup lists, reading mostly through the VHrPrsnFuncKnowAutho
 * view manager and writing through the THrPrsnFuncKnow table managers. Every create, update or
 * copy writes a table row and then re-reads that row from the view by its AnQId, so callers get
 * the view's shape mapped to EducationDto. New and copied rows get AnId as the worker's last AnId
 * plus one. The current user's id comes from the HTTP context claims and feeds worker filtering
 * and copy auditing. The search methods filter in memory with case-insensitive substring matching.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class EducationV2Service : IEducationV2Service
    {
        private readonly IVHrSetSubjEducationManager _vHrSetSubjEducationManager;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager;
        private readonly IThrPrsnWorkerGroupManager _thrPrsnWorkerGroupManager;
        private readonly IVHrPrsnFuncKnowAuthoManager _vHrPrsnFuncKnowAuthoManager;
        private readonly ITHrPrsnFuncKnowManager _tHrPrsnFuncKnowManager;
        private readonly ITHrPrsnFuncKnowV2Manager _tHrPrsnFuncKnowV2Manager;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IMapper _mapper;

        public EducationV2Service(
            IVHrSetSubjEducationManager vHrSetSubjEducationManager,
            IvhrPrsnManager vhrPrsnManager,
            IThrPrsnManager thrPrsnManager,
            ITPaUserPrsnSettingManager tPaUserPrsnSettingManager,
            IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager,
            IVHrPrsnFuncKnowAuthoManager vHrPrsnFuncKnowAuthoManager,
            ITHrPrsnFuncKnowManager tHrPrsnFuncKnowManager,
            ITHrPrsnFuncKnowV2Manager tHrPrsnFuncKnowV2Manager,
            IHttpContextAccessor httpContextAccessor,
            IMapper mapper)
        {
            _vHrSetSubjEducationManager = vHrSetSubjEducationManager;
            _vhrPrsnManager = vhrPrsnManager;
            _thrPrsnManager = thrPrsnManager;
            _tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
            _thrPrsnWorkerGroupManager = thrPrsnWorkerGroupManager;
            _vHrPrsnFuncKnowAuthoManager = vHrPrsnFuncKnowAuthoManager;
            _tHrPrsnFuncKnowManager = tHrPrsnFuncKnowManager;
            _tHrPrsnFuncKnowV2Manager = tHrPrsnFuncKnowV2Manager;
            _httpContextAccessor = httpContextAccessor;
            _mapper = mapper;
        }

        /// <summary>
        /// A null or zero id falls back to the first view record. For example, id 0 with a first
        /// record whose AnQId is 17 loads record 17. With no records, an empty DTO is returned with
        /// all lists empty.
        /// </summary>
        public EducationDataDto GetEducation(int? id)
        {
            if (id == null || id == 0)
            {
                VHrPrsnFuncKnowAutho firstEducation = _vHrPrsnFuncKnowAuthoManager.GetFirstRecord();
                if (firstEducation == null)
                    return new EducationDataDto { Education = new EducationDto(), RegisteredForEducation = [], Currencies = [] };

                id = firstEducation.AnQId;
            }
            var education = _vHrPrsnFuncKnowAuthoManager.GetByQId(id.Value);

            // The request holds one name, one performer and one type, each taken from the loaded
            // education. The rows it returns are sorted by AdDate, earliest first.
            EducationPagedRequest registeredForEducationRequest = PopulateEducationPagedRequest(education.AcFuncKnow, education.AcPerformer, education.AcType); 
            var registeredForEducation = _vHrPrsnFuncKnowAuthoManager.Get(registeredForEducationRequest).OrderBy(s => s.AdDate).ToList();

            var result = new EducationDataDto();
            result.Education = _mapper.Map<EducationDto>(education);

            // The subject lookup uses the mapped DTO's FuncKnow, Performer and TypeValue.
            // FuncKnowValue is the matching subject's AnQId, or 0 when none matches.
            var subjez = _vHrSetSubjEducationManager.GetSubjectEducation(result.Education.FuncKnow, result.Education.Performer, result.Education.TypeValue);
            result.Education.FuncKnowValue = subjez?.AnQId ?? 0;

            result.RegisteredForEducation = _mapper.Map<IEnumerable<EducationDto>>(registeredForEducation);
            return result;
        }

        public IEnumerable<string> GetPerformers(string search = "")
        {
            var everything = _vHrSetSubjEducationManager.Get();
            // Null and empty performers are dropped and duplicates are removed. Both sides are
            // lower-cased, so searching "ann" matches "Joanna". The query is deferred and runs
            // when the caller enumerates it.
            var filtered = everything.Where(x => !string.IsNullOrEmpty(x.AcPerformer)).Select(x => x.AcPerformer).Distinct();
            if(!string.IsNullOrEmpty(search))
            {
                filtered = filtered.Where(x => x.ToLower().Contains(search.ToLower()));
            }
            return filtered;
        }

        public IEnumerable<string> GetEducationNames(string search = "")
        {
            var everything = _vHrSetSubjEducationManager.Get();
            // Unlike GetPerformers, duplicate names are kept here.
            var filtered = everything.Where(x => !string.IsNullOrEmpty(x.AcName)).Select(x => x.AcName);
            if (!string.IsNullOrEmpty(search))
            {
                filtered = filtered.Where(x => x.ToLower().Contains(search.ToLower()));
            }
            return filtered;
        }

        public IEnumerable<LookupResponse> GetEducations(string search = "")
        {
            // Searching is left to the manager. ToList runs the query before returning, and each
            // key is the AnQId as a string.
            return _vHrSetSubjEducationManager.GetEducations(search)
                .Select(x => new LookupResponse
                {
                    Key = x.AnQId.ToString(),
                    Value = x.AcName
                }).ToList();
        }

        public IEnumerable<LanreVex.WebApi.Contracts.FilterDropdownData.EmployeeFilterData> GetWorkers(string search = "")
        {
            // The worker code is null when the user has no worker record. It is passed to the
            // manager with the user id and the leader flag; the three false flags go through as
            // given.
            string workerCode = GetWorkerCode();
            var isPersonOnlyLeader = IsPersonOnlyLeader();
            var result = _vhrPrsnManager.GetFilterDropdownData(workerCode, GetCurrentUserId(), isPersonOnlyLeader, false, false, false);
            if (!string.IsNullOrEmpty(search))
            {
                search = search.ToLower();
                // Matches on either the worker's name or code, case-insensitively.
                result = result.Where(x => x.WorkerName.ToLower().Contains(search) || x.WorkerCode.ToLower().Contains(search)).ToList();
            }
            return result;
        }

        public int? GetNeighbour(int id, bool isPrevious)
        {
            return _vHrPrsnFuncKnowAuthoManager.GetNeighbour(id, isPrevious);
        }

        public EducationDto CreateEducation(EducationDto education)
        {
            // AnId numbers rows per worker: a worker whose last AnId is 4 gets 5. A null result
            // from Add gives null; otherwise the new row is read back from the view by its AnQId.
            var model = _mapper.Map<THrPrsnFuncKnow>(education);
            var lastAnId = _tHrPrsnFuncKnowManager.GetLastAnIdByWorker(education.Worker);
            model.AnId = ++lastAnId;
            var createdModel = _tHrPrsnFuncKnowManager.Add(model);
            if (createdModel == null)
                return null;
            var returnModel = _vHrPrsnFuncKnowAuthoManager.GetByQId(createdModel.AnQId);
            return _mapper.Map<EducationDto>(returnModel);
        }

        public EducationDto UpdateRegisteredWorkerEducation(EducationDto education)
        {
            // The V2 manager applies the DTO directly. Null from Update is passed on as null, and
            // otherwise the row is read back from the view.
            var model = _tHrPrsnFuncKnowV2Manager.Update(education);
            if (model == null)
                return null; 
            var returnModel = _vHrPrsnFuncKnowAuthoManager.GetByQId(model.AnQId);
            return _mapper.Map<EducationDto>(returnModel);
        }

        public EducationDto UpdateEducation(EducationDto education)
        {
            // Returns null when the QId is not in the view. The worker comparison is a
            // case-sensitive string match.
            var entity = _vHrPrsnFuncKnowAuthoManager.GetByQId(education.QId);
            if(entity == null)
                return null; 
            if (!entity.AcWorker.Equals(education.Worker))
            {
                // In this case, because of weird legacy code when we update, we are copying and deleting, hence new QId and we should return CreateEducation method;
                var deleted = _tHrPrsnFuncKnowManager.Delete(education.QId);
                // If the delete reports false, the method returns before anything is inserted.
                if(!deleted)
                {
                    return null;
                }
                // The returned DTO has the new row's QId, not the QId the caller sent.
                var addedEducation = CreateEducation(education);
                return addedEducation;
            }
            else
            {
                // Same worker, so the row keeps its QId and is updated in place.
                var model = _tHrPrsnFuncKnowV2Manager.Update(education);
                var returnModel = _vHrPrsnFuncKnowAuthoManager.GetByQId(model.AnQId);

                return _mapper.Map<EducationDto>(returnModel);
            }
        }

        public EducationDto CopyRegisteredEducation(int qId)
        {
            // Copies the table row and returns the copy as seen through the view.
            var model = CopyEducationById(qId);
            var returnModel = _vHrPrsnFuncKnowAuthoManager.GetByQId(model.AnQId);
            return _mapper.Map<EducationDto>(returnModel);
        }

        #region privates

        private string GetWorkerCode()
        {
            var worker = _thrPrsnManager.GetWorkerByUserId(GetCurrentUserId());
            return worker?.AcWorker;
        }

        private bool IsPersonOnlyLeader()
        {
            var user = _tPaUserPrsnSettingManager.Get(GetCurrentUserId());
            // A user with no settings row counts as not being a person-only leader.
            var result = user?.PersonOnlyLeader ?? false;
            return result;
        }

        private int GetCurrentUserId()
        {
            var httpContext = _httpContextAccessor.HttpContext;
            // Without a request context, for example on a background thread, the user id is 0.
            if (httpContext == null) return 0;
            return UserClaimsHelper.Id(httpContext.User);
        }

        private THrPrsnFuncKnow CopyEducationById(int qId)
        {
            var entity = _tHrPrsnFuncKnowManager.GetByQId(qId);
            // AnQId is cleared to 0 before Add, and the caller reads the new key from the row Add
            // returns.
            entity.AnQId = 0;
            entity.AdTimeIns = DateTime.Now;
            entity.AdTimeChg = DateTime.Now;
            // The copy is stamped with the current user and time for both insert and change, not
            // the source row's values.
            entity.AnUserIns = GetCurrentUserId();
            entity.AnUserChg = GetCurrentUserId();
            // As in CreateEducation, the copy gets the worker's next AnId: a last AnId of 7 gives
            // 8.
            entity.AnId = _tHrPrsnFuncKnowManager.GetLastAnIdByWorker(entity.AcWorker);
            entity.AnId++;

            var result = _tHrPrsnFuncKnowManager.Add(entity);
            return result;
        }

        /// <summary>
        /// Wraps each single value in a one-item list to fit the filter shape of
        /// EducationPagedRequest.
        /// </summary>
        private static EducationPagedRequest PopulateEducationPagedRequest(string funcKnow, string performer, string type)
        {
            return new EducationPagedRequest
            {
                Names = new List<string> { funcKnow },
                Performers = new List<string> { performer },
                SelectedTypes = new List<string> { type }
            };
        }
        #endregion
    }
}
