/*
 * Reads and maintains a worker's job records and serves the lookup lists used when editing them.
 * Reads go through view managers and are projected to contracts with AutoMapper. Writes go through
 * table managers, and the leaders of a job are kept by the worker group manager. Create, update
 * and batch save derive the benefit increase key with DeriveBenoLosInc before mapping. They then
 * write, commit once through the unit of work and re-read the view, so the caller gets the stored
 * state back.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;
using ThrJob = LanreVex.WebApi.Contracts.ThrJob;

namespace LanreVex.WebApi.Services.Implementations
{
    public class SalaryParametersService : ISalaryParametersService
    {
        private readonly IVHrPrsnjobManager _vHrPrsnjobManager;
        private readonly IVHrSetBenLosManager _vHrSetBenLosManager;
        private readonly IVHrSetOccupSkpManager _vHrSetOccupSkpManager;
        private readonly IVHrPrsnjobPayUpLocManager _vHrPrsnjobPayUpLocManager;
        private readonly ITHrSetShiftWorkManager _tHrSetShiftWorkManager;
        private readonly IVHrSetEmployTypeV2Manager _vHrSetEmployTypeV2Manager;
        private readonly IVHrSetSlryIncomeGroupManager _vHrSetSlryIncomeGroupManager;
        private readonly IVHrSetLInsurTypeManager _vHrSetLInsurTypeManager;
        private readonly IVHrSetProfEducManager _vHrSetProfEducManager;
        private readonly IThrPrsnJobManager _tHrPrsnJobManager;
        private readonly IThrPrsnJobV2Manager _tHrPrsnJobV2Manager;
        private readonly IThrJobManager _thrJobManager;
        private readonly IThrPrsnWorkerGroupV2Manager _thrPrsnWorkerGroupV2Manager;
        private readonly IThrParamManager _thrParamManager;
        private readonly ITPaSysParamSysManager _tpaSysParamSysManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public SalaryParametersService(
            IVHrPrsnjobManager vHrPrsnjobManager,
            IVHrSetBenLosManager vHrSetBenLosManager,
            IVHrSetOccupSkpManager vHrSetOccupSkpManager,
            IVHrPrsnjobPayUpLocManager vHrPrsnjobPayUpLocManager,
            ITHrSetShiftWorkManager tHrSetShiftWorkManager,
            IVHrSetEmployTypeV2Manager vHrSetEmployTypeV2Manager,
            IVHrSetSlryIncomeGroupManager vHrSetSlryIncomeGroupManager,
            IVHrSetLInsurTypeManager vHrSetLInsurTypeManager,
            IVHrSetProfEducManager vHrSetProfEducManager,
            IThrPrsnJobManager tHrPrsnJobManager,
            IThrPrsnJobV2Manager tHrPrsnJobV2Manager,
            IThrJobManager thrJobManager,
            IThrPrsnWorkerGroupV2Manager thrPrsnWorkerGroupV2Manager,
            IThrParamManager thrParamManager,
            ITPaSysParamSysManager tpaSysParamSysManager,
            IMapper mapper,
            IUnitOfWork unitOfWork)
        {
            _vHrPrsnjobManager = vHrPrsnjobManager;
            _vHrSetBenLosManager = vHrSetBenLosManager;
            _vHrSetOccupSkpManager = vHrSetOccupSkpManager;
            _vHrPrsnjobPayUpLocManager = vHrPrsnjobPayUpLocManager;
            _tHrSetShiftWorkManager = tHrSetShiftWorkManager;
            _vHrSetEmployTypeV2Manager = vHrSetEmployTypeV2Manager;
            _vHrSetSlryIncomeGroupManager = vHrSetSlryIncomeGroupManager;
            _vHrSetLInsurTypeManager = vHrSetLInsurTypeManager;
            _vHrSetProfEducManager = vHrSetProfEducManager;
            _tHrPrsnJobManager = tHrPrsnJobManager;
            _tHrPrsnJobV2Manager = tHrPrsnJobV2Manager;
            _thrJobManager = thrJobManager;
            _thrPrsnWorkerGroupV2Manager = thrPrsnWorkerGroupV2Manager;
            _thrParamManager = thrParamManager;
            _tpaSysParamSysManager = tpaSysParamSysManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        public IEnumerable<EmployeeJob> GetJobsByWorker(string worker)
        {
            var query = _vHrPrsnjobManager.GetByWorker(worker);
            // ToList runs the projected query inside this call instead of handing back a deferred
            // query.
            return _mapper.ProjectTo<EmployeeJob>(query).ToList();
        }

        public IEnumerable<EmployeeJob> SaveJobs(EmployeeJobSaveRequest request)
        {
            // The worker's stored jobs are loaded once and serve both to find deletions and to
            // supply anQId for updates.
            var jobs = _tHrPrsnJobV2Manager.GetByWorker(request.Worker).ToList();

            // Any stored job whose anId no request job carries is deleted, so the request acts as
            // the full list of the worker's jobs; an empty Jobs list deletes them all.
            var removedJobs = jobs
                .Where(existingJob => !request.Jobs.Any(j => j.Id == existingJob.anId))
                .ToList();

            if (removedJobs.Any())
            {
                _tHrPrsnJobV2Manager.DeleteJobs(removedJobs);
            }

            foreach (var job in request.Jobs)
            {
                job.BeneLosinc = DeriveBenoLosInc(job.BeneLos);

                var jobEntity = _mapper.Map<THrPrsnJob>(job);

                // An Id of 0 marks a new job; any other Id is an update and must match one of the
                // stored jobs loaded above.
                if (job.Id == 0)
                {
                    var addedJob = _tHrPrsnJobManager.AddPersonJob(jobEntity);
                    // Leaders are added only when the list is non-empty, so a new job with a null
                    // or empty list gets none.
                    if (job.CalcLeaderList != null && job.CalcLeaderList.Any())
                    {
                        _thrPrsnWorkerGroupV2Manager.AddLeaders(addedJob.anId, addedJob.acWorker, job.CalcLeaderList);
                    }
                }
                else
                {
                    // Keeps the stored anQId on the mapped entity, so the update receives the
                    // existing value rather than whatever the mapping produced.
                    jobEntity.anQId = jobs.Where(x => x.anId == job.Id).FirstOrDefault().anQId;

                    var updatedJob = _tHrPrsnJobV2Manager.UpdateJob(jobEntity);

                    var existingLeaders = _thrPrsnWorkerGroupV2Manager.GetLeadersByWorkerAndJob(updatedJob.acWorker, updatedJob.anId).ToList();
                    // Both leader lists are sorted before comparing, so order does not count:
                    // stored B, A and requested A, B are equal and nothing is written. A null
                    // requested list leaves the leaders untouched. An empty list differs from any
                    // stored leaders and passes them to UpdateLeaders with no replacements.
                    var existingLeadersWorkerDest = existingLeaders.Select(x => x.acWorkerDest).OrderBy(x => x);
                    var newLeaders = job.CalcLeaderList?.OrderBy(x => x);

                    if (newLeaders != null && !existingLeadersWorkerDest.SequenceEqual(newLeaders))
                    {
                        _thrPrsnWorkerGroupV2Manager.UpdateLeaders(updatedJob.anId, updatedJob.acWorker, existingLeaders, job.CalcLeaderList);
                    }
                }
            }
            // One Save commits every deletion, insert, update and leader change from the loop
            // together.
            _unitOfWork.Save();

            var output = _vHrPrsnjobManager.GetByWorker(request.Worker);
            return _mapper.ProjectTo<EmployeeJob>(output).ToList();
        }

        public EmployTypes GetEmploymentType(EmploymentTypeRequest request)
        {
            string[] employeeWorkingHours = ["F", "U", "N", "R", "S"];

            var employType = _vHrSetEmployTypeV2Manager.GetByName(request.EmploymentType);

            // The default hours come from the first parameter row; the job's own hours replace
            // them only for the employment types listed above.
            double jobWorkingHoursValue = (_thrParamManager.Get().FirstOrDefault()?.anWorkingHours).Value;

            // A null employType makes Contains test null, which is false, so the default hours are
            // kept.
            if (employeeWorkingHours.Contains(employType?.AcWorkingHours))
            {
                // A missing job or a null hours value gives 0.
                jobWorkingHoursValue = _tHrPrsnJobManager.GetJobByWorkerAndId(request.Worker, request.JobId)?.anWorkingHours ?? 0.00;
            }

            return new EmployTypes
            {
                Name = employType?.AcName,
                WorkingHours = employType?.AcWorkingHours,
                WorkingHoursValue = jobWorkingHoursValue
            };
        }

        public IEnumerable<ThrJob> GetJobs(string search)
        {
            // Filtering on acActive happens after the manager's search, and only acName is copied
            // into the result.
            return _thrJobManager.GetJobs(search)
                .Where(x => x.acActive == "T")
                .Select(x => new ThrJob
                {
                    acName = x.acName,
                })
                .ToList();
        }

        public IEnumerable<LookupResponse> GetShiftType(string search)
        {
            return _tHrSetShiftWorkManager.Get(search)
                .Select(x => new LookupResponse
                {
                    Key = x.AcCode,
                    Value = x.AcName
                }).ToList();
        }

        public IEnumerable<LookupResponse> GetOccupation(string search)
        {
            return _vHrSetOccupSkpManager.Get(search)
                .Select(x => new LookupResponse
                {
                    Key = x.AcOccup,
                    Value = x.AcName
                }).ToList();
        }

        public IEnumerable<EmployTypes> GetEmployType(string search)
        {
            return _vHrSetEmployTypeV2Manager.Get(search)
                .Select(x => new EmployTypes
                {
                    Name = x.AcName,
                    WorkingHours = x.AcWorkingHours
                }).ToList();
        }

        public IEnumerable<LookupResponse> GetProfEduc(string search)
        {
            return _vHrSetProfEducManager.Get(search)
                .Select(x => new LookupResponse
                {
                    Key = x.AcCode,
                    Value = x.AcName
                }).ToList();
        }

        public EmployeeJob CreateJob(EmployeeJob job)
        {
            job.BeneLosinc = DeriveBenoLosInc(job.BeneLos);

            // AddLeaders uses the anId and acWorker of the entity returned here, so it runs after
            // the insert and before the single Save.
            var newJob = _tHrPrsnJobManager.AddPersonJob(_mapper.Map<THrPrsnJob>(job));
            if (job.CalcLeaderList != null && job.CalcLeaderList.Any())
            {
                _thrPrsnWorkerGroupV2Manager.AddLeaders(newJob.anId, newJob.acWorker, job.CalcLeaderList);
            }
            _unitOfWork.Save();

            // The result is read back from the view by the new anId, so any fields the view
            // derives are included.
            var output = _vHrPrsnjobManager.GetByWorker(job.Worker).FirstOrDefault(x => x.AnId == newJob.anId);

            return _mapper.Map<EmployeeJob>(output);
        }

        public EmployeeJob UpdateJob(EmployeeJob job)
        {
            var oldJob = _tHrPrsnJobV2Manager.GetByWorker(job.Worker).FirstOrDefault(x => x.anId == job.Id);

            // A job that is not among this worker's stored jobs returns null, which also stops
            // updating another worker's job through this worker.
            if (oldJob == null)
            {
                return null;
            }

            job.BeneLosinc = DeriveBenoLosInc(job.BeneLos);

            var jobEntity = _mapper.Map<THrPrsnJob>(job);
            // Copies the stored anQId so the update keeps the existing value; the leader
            // comparison below follows the same rules as in SaveJobs.
            jobEntity.anQId = oldJob.anQId;

            var thrPrsnJob = _tHrPrsnJobV2Manager.UpdateJob(jobEntity);

            var existingLeaders = _thrPrsnWorkerGroupV2Manager.GetLeadersByWorkerAndJob(thrPrsnJob.acWorker, thrPrsnJob.anId).ToList();
            var existingLeadersWorkerDest = existingLeaders.Select(x => x.acWorkerDest).OrderBy(x => x);
            var newLeaders = job.CalcLeaderList?.OrderBy(x => x);

            if (newLeaders != null && !existingLeadersWorkerDest.SequenceEqual(newLeaders))
            {
                _thrPrsnWorkerGroupV2Manager.UpdateLeaders(thrPrsnJob.anId, thrPrsnJob.acWorker, existingLeaders, job.CalcLeaderList);
            }

            _unitOfWork.Save();

            var output = _vHrPrsnjobManager.GetByWorker(job.Worker).FirstOrDefault(x => x.AnId == job.Id);

            return _mapper.Map<EmployeeJob>(output);
        }

        public StatusResponse DeleteJob(string worker, int id)
        {
            // A job that IsJobUsed reports as used is refused with the "inUse" status and is not
            // deleted.
            var isJobUsed = _tHrPrsnJobV2Manager.IsJobUsed(worker, id);
            if (isJobUsed)
            {
                return StatusResponse.NotOk("inUse");
            }

            var job = _tHrPrsnJobV2Manager.GetByWorkerAndId(worker, id);
            _tHrPrsnJobV2Manager.Delete(job);

            return StatusResponse.Ok();
        }

        // Private methods

        private string DeriveBenoLosInc(string beneLos)
        {
            // An empty or null code, a code with no match, or a match with no increase all give an
            // empty key.
            if (string.IsNullOrEmpty(beneLos))
            {
                return string.Empty;
            }

            // All codes are fetched with an empty search and matched in memory on AcBeneLos.
            var increase = _vHrSetBenLosManager.Get("").FirstOrDefault(x => x.AcBeneLos == beneLos)?.AnIncrease;

            if (!increase.HasValue)
            {
                return string.Empty;
            }

            // SingleOrDefault expects at most one system parameter row and throws if there are
            // more; its localization picks the language of the key.
            var language = SELTATIX.Contracts.Enums.Localization.Parse(_tpaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());

            return WorkBookHelper.GetBenefitedExperienceIncKey(increase.Value, language);
        }
    }
}
