/*
 * Serves education registrations for the v2 API. It reads entries through the authorization view
 * manager, writes them through the two THrPrsnFuncKnow managers and maps between domain rows and
 * EducationDto with AutoMapper. A read resolves one entry and then loads every entry sharing its
 * name, performer and type, ordered by date. Creates and copies number the new row from the
 * worker's last AnId, then re-read it through the view so callers get its mapped form. The current
 * user's id is taken from the HTTP context claims and scopes the worker list.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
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
        /// <summary>
        /// Source of the current request's user; outside a request its HttpContext is null and
        /// GetCurrentUserId falls back to 0.
        /// </summary>
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IMapper _mapper;

        public EducationV2Service(IVHrSetSubjEducationManager vHrSetSubjEducationManager, IvhrPrsnManager vhrPrsnManager, IThrPrsnManager thrPrsnManager, ITPaUserPrsnSettingManager tPaUserPrsnSettingManager, IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager, IVHrPrsnFuncKnowAuthoManager vHrPrsnFuncKnowAuthoManager, ITHrPrsnFuncKnowManager tHrPrsnFuncKnowManager, ITHrPrsnFuncKnowV2Manager tHrPrsnFuncKnowV2Manager, IHttpContextAccessor httpContextAccessor, IMapper mapper)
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

        public EducationDataDto GetEducation(int? id)
        {
            // A null or 0 id means "open the first record". If the view has no rows, an empty DTO
            // with empty lists is returned instead of failing.
            if (id == null || id == 0)
            {
                VHrPrsnFuncKnowAutho? firstEducation = _vHrPrsnFuncKnowAuthoManager.GetFirstRecord();
                if (firstEducation == null)
                {
                    return new EducationDataDto
                    {
                        Education = new EducationDto(),
                        RegisteredForEducation = new List<EducationDto>(),
                        Currencies = new List<string>()
                    };
                }

                id = firstEducation.AnQId;
            }

            VHrPrsnFuncKnowAutho? education = _vHrPrsnFuncKnowAuthoManager.GetByQId(id.Value);
            // Each of AcFuncKnow, AcPerformer and AcType becomes a one-item filter list, so the
            // peer query matches registrations for the same education, performer and type as the
            // chosen entry.
            EducationPagedRequest request = PopulateEducationPagedRequest(education.AcFuncKnow, education.AcPerformer, education.AcType);
            // Sorted by AdDate ascending, so the registered list is chronological.
            List<VHrPrsnFuncKnowAutho> educations = _vHrPrsnFuncKnowAuthoManager.Get(request).OrderBy(s => s.AdDate).ToList();

            var response = new EducationDataDto();
            response.Education = _mapper.Map<EducationDto>(education);

            // The catalog lookup uses the mapped DTO fields rather than the view row.
            // FuncKnowValue gets the catalog AnQId, or 0 when no catalog row matches.
            VHrSetSubjEducation? funcKnow = _vHrSetSubjEducationManager.GetSubjectEducation(response.Education.FuncKnow, response.Education.Performer, response.Education.TypeValue);
            response.Education.FuncKnowValue = funcKnow != null ? funcKnow.AnQId : 0;

            response.RegisteredForEducation = _mapper.Map<IEnumerable<EducationDto>>(educations);
            return response;
        }

        /// <summary>
        /// Returns distinct non-empty performer names from the catalog. A non-empty search keeps
        /// names containing it case-insensitively, e.g. "ac" keeps "Academy". The query is
        /// deferred, so it runs when the caller enumerates it.
        /// </summary>
        public IEnumerable<string> GetPerformers(string search = "")
        {
            var educations = _vHrSetSubjEducationManager.Get();
            var performer = educations.Where(x => !string.IsNullOrEmpty(x.AcPerformer)).Select(x => x.AcPerformer).Distinct();
            if (!string.IsNullOrEmpty(search))
            {
                performer = performer.Where(x => x.ToLower().Contains(search.ToLower()));
            }
            return performer;
        }

        public IEnumerable<string> GetEducationNames(string search = "")
        {
            var educations = _vHrSetSubjEducationManager.Get();
            // Unlike performers, names are not deduplicated, so a name on several catalog rows
            // appears once per row.
            var names = educations.Where(x => !string.IsNullOrEmpty(x.AcName)).Select(x => x.AcName);
            if (!string.IsNullOrEmpty(search))
            {
                names = names.Where(x => x.ToLower().Contains(search.ToLower()));
            }
            return names;
        }

        public IEnumerable<LookupResponse> GetEducations(string search = "")
        {
            // The search is passed to the manager unchanged and filtered there. Each row becomes a
            // lookup pair of AnQId as a string and AcName.
            return _vHrSetSubjEducationManager.GetEducations(search).Select(x => new LookupResponse
            {
                Key = x.AnQId.ToString(),
                Value = x.AcName
            }).ToList();
        }

        /// <summary>
        /// The worker list is scoped by the current user's worker code, user id and "person only
        /// leader" setting. The search then matches either the worker name or the worker code,
        /// lowercased on both sides.
        /// </summary>
        public IEnumerable<EmployeeFilterData> GetWorkers(string search = "")
        {
            string? workerCode = GetWorkerCode();
            bool personOnlyLeader = IsPersonOnlyLeader();
            List<EmployeeFilterData> data = _vhrPrsnManager.GetFilterDropdownData(workerCode, GetCurrentUserId(), personOnlyLeader);
            if (!string.IsNullOrEmpty(search))
            {
                search = search.ToLower();
                data = data.Where(x => x.WorkerName.ToLower().Contains(search) || x.WorkerCode.ToLower().Contains(search)).ToList();
            }
            return data;
        }

        public int? GetNeighbour(int id, bool isPrevious)
        {
            return _vHrPrsnFuncKnowAuthoManager.GetNeighbour(id, isPrevious);
        }

        /// <summary>
        /// AnId is numbered per worker: the new row takes the worker's last AnId plus one, e.g. a
        /// last AnId of 7 gives 8.
        /// </summary>
        public EducationDto? CreateEducation(EducationDto education)
        {
            THrPrsnFuncKnow data = _mapper.Map<THrPrsnFuncKnow>(education);
            int anId = _tHrPrsnFuncKnowManager.GetLastAnIdByWorker(education.Worker);
            data.AnId = ++anId;
            THrPrsnFuncKnow? created = _tHrPrsnFuncKnowManager.Add(data);
            // A null from Add is passed on as null rather than as an exception.
            if (created == null)
            {
                return null;
            }

            // The stored row is re-read through the view by its generated AnQId, so the result
            // carries the view's columns and not only the submitted fields.
            VHrPrsnFuncKnowAutho authorization = _vHrPrsnFuncKnowAuthoManager.GetByQId(created.AnQId);
            return _mapper.Map<EducationDto>(authorization);
        }

        public EducationDto? UpdateRegisteredWorkerEducation(EducationDto education)
        {
            // Updates of registered workers skip the worker-change check that UpdateEducation does
            // and go straight to the V2 manager.
            THrPrsnFuncKnow? updated = _tHrPrsnFuncKnowV2Manager.Update(education);
            if (updated == null)
            {
                return null;
            }

            VHrPrsnFuncKnowAutho authorization = _vHrPrsnFuncKnowAuthoManager.GetByQId(updated.AnQId);
            return _mapper.Map<EducationDto>(authorization);
        }

        public EducationDto? UpdateEducation(EducationDto education)
        {
            // An unknown QId returns null.
            VHrPrsnFuncKnowAutho? existing = _vHrPrsnFuncKnowAuthoManager.GetByQId(education.QId);
            if (existing == null)
            {
                return null;
            }

            // A change of worker is handled as create plus delete, not as an update. AnId is
            // numbered per worker, so the moved entry takes the next AnId in the new worker's
            // sequence and gets a new QId. The old entry is deleted only once the new one is
            // stored, so a failed create keeps it; if the delete fails, null is returned.
            if (!existing.AcWorker.Equals(education.Worker)) // worker has been changed
            {
                // The original QId is saved so the old row can be deleted afterwards. Clearing it
                // to 0 lets CreateEducation insert a fresh row.
                int qId = education.QId;
                education.QId = 0;
                EducationDto? created = CreateEducation(education);

                bool deleted = _tHrPrsnFuncKnowManager.Delete(qId);
                if (!deleted)
                {
                    return null;
                }

                return created;
            }

            // With the same worker, the row is updated in place and keeps its QId and AnId.
            THrPrsnFuncKnow updated = _tHrPrsnFuncKnowV2Manager.Update(education);
            VHrPrsnFuncKnowAutho authorization = _vHrPrsnFuncKnowAuthoManager.GetByQId(updated.AnQId);
            return _mapper.Map<EducationDto>(authorization);
        }

        public EducationDto? CopyRegisteredEducation(int qId)
        {
            // The copy gets a new QId and the next AnId of the same worker, and is returned in its
            // view form.
            THrPrsnFuncKnow copiedEducation = CopyEducationById(qId);
            VHrPrsnFuncKnowAutho authorization = _vHrPrsnFuncKnowAuthoManager.GetByQId(copiedEducation.AnQId);
            return _mapper.Map<EducationDto>(authorization);
        }

        private string? GetWorkerCode()
        {
            // Returns null when the current user has no linked worker.
            THrPrsn? worker = _thrPrsnManager.GetWorkerByUserId(GetCurrentUserId());
            return worker?.AcWorker;
        }

        private bool IsPersonOnlyLeader()
        {
            UserPersonSetting userPersonSetting = _tPaUserPrsnSettingManager.Get(GetCurrentUserId());
            // A user without stored settings is treated as not "person only leader".
            return userPersonSetting?.PersonOnlyLeader ?? false;
        }

        private int GetCurrentUserId()
        {
            HttpContext? context = _httpContextAccessor.HttpContext;
            if (context == null)
            {
                return 0;
            }

            return UserClaimsHelper.Id(context.User);
        }

        /// <summary>
        /// The loaded row object itself becomes the insert payload. AnQId 0 lets the store assign a
        /// new key, both audit stamps are set to now and the current user, and AnId advances past
        /// the worker's last one.
        /// </summary>
        private THrPrsnFuncKnow CopyEducationById(int qId)
        {
            THrPrsnFuncKnow training = _tHrPrsnFuncKnowManager.GetByQId(qId);
            training.AnQId = 0;
            training.AdTimeIns = DateTime.Now;
            training.AdTimeChg = DateTime.Now;
            training.AnUserIns = GetCurrentUserId();
            training.AnUserChg = GetCurrentUserId();
            training.AnId = _tHrPrsnFuncKnowManager.GetLastAnIdByWorker(training.AcWorker);
            ++training.AnId;
            THrPrsnFuncKnow copied = _tHrPrsnFuncKnowManager.Add(training);
            return copied;
        }

        private static EducationPagedRequest PopulateEducationPagedRequest(string funcKnow, string performer, string type)
        {
            // Each criterion is wrapped in a single-element list, which gives the paged filter an
            // exact match on one name, one performer and one type.
            return new EducationPagedRequest()
            {
                Names = new List<string>
                {
                    funcKnow
                },
                Performers = new List<string>
                {
                    performer
                },
                SelectedTypes = new List<string>
                {
                    type
                }
            };
        }
    }
}
