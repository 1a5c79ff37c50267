/*
 * Serves an employee's jobs, and the lookup lists that fill job forms, by reading through view
 * managers and writing through table managers. Inserts go through _tHrPrsnJobManager and updates
 * and deletes through _tHrPrsnJobV2Manager, while _thrPrsnWorkerGroupV2Manager keeps leader lists
 * in step. SaveJobs, CreateJob and UpdateJob each end with one _unitOfWork.Save, then re-read the
 * result from _vHrPrsnjobManager and map it with AutoMapper. SaveJobs treats the request as the
 * worker's full job list, whereas CreateJob and UpdateJob handle one job each.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;

namespace LanreVex.WebApi.Services.Implementations
{
    public class SalaryParametersService: ISalaryParametersService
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
        /// <summary>
        /// Inserts and single-job reads go through this manager, while GetByWorker, UpdateJob and
        /// the deletes use the V2 manager below.
        /// </summary>
        private readonly IThrPrsnJobManager _tHrPrsnJobManager;
        private readonly IThrPrsnJobV2Manager _tHrPrsnJobV2Manager;
        private readonly IThrJobManager _thrJobManager;
        private readonly IThrPrsnWorkerGroupV2Manager _thrPrsnWorkerGroupV2Manager;
        private readonly IThrParamManager _thrParamManager;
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
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Lets AutoMapper project the view query into EmployeeJob objects, and ToList runs that
        /// query at once.
        /// </summary>
        public IEnumerable<EmployeeJob> GetJobsByWorker(string worker)
        {
            var list = _vHrPrsnjobManager.GetByWorker(worker);
            return _mapper.ProjectTo<EmployeeJob>(list).ToList();
        }

        /// <summary>
        /// Makes the stored jobs of request.Worker match request.Jobs. Stored rows absent from the
        /// request are deleted, entries with Id 0 are inserted, and every other entry updates the
        /// row with the same id.
        /// </summary>
        public IEnumerable<EmployeeJob> SaveJobs(EmployeeJobSaveRequest request)
        {
            var existingJobs = _tHrPrsnJobV2Manager.GetByWorker(request.Worker).ToList();
            // A stored job survives only if some request entry carries its anId. For example,
            // stored ids 5 and 7 against request ids 0 and 7 delete job 5, insert one new job and
            // update job 7.
            var jobsToDelete = existingJobs.Where(existingJob => !request.Jobs.Any(j => j.Id == existingJob.anId)).ToList();

            if (jobsToDelete.Any())
            {
                _tHrPrsnJobV2Manager.DeleteJobs(jobsToDelete);
            }

            foreach (var job in request.Jobs)
            {
                // Both branches start from the same mapped row; only updates get anQId copied from
                // the stored row.
                var prsnJob = _mapper.Map<THrPrsnJob>(job);

                if (job.Id == 0)
                {
                    //добавление новой работы
                    var newJob = _tHrPrsnJobManager.AddPersonJob(prsnJob);

                    // A new job gets leaders only when the list has entries, so a null or empty
                    // list adds none.
                    if (job.CalcLeaderList != null && job.CalcLeaderList.Any())
                    {
                        _thrPrsnWorkerGroupV2Manager.AddLeaders(newJob.anId, newJob.acWorker, job.CalcLeaderList);
                    }
                }
                else
                {
                    // Every nonzero Id must be one of this worker's stored jobs; otherwise
                    // FirstOrDefault yields null and this line throws.
                    prsnJob.anQId = existingJobs.Where(x => x.anId == job.Id).FirstOrDefault().anQId;

                    //обновление существующей работы
                    var updatedJob = _tHrPrsnJobV2Manager.UpdateJob(prsnJob);

                    var leaders = _thrPrsnWorkerGroupV2Manager.GetLeadersByWorkerAndJob(updatedJob.acWorker, updatedJob.anId).ToList();

                    // обновление руководителей только при изменении списка
                    if(job.CalcLeaderList != null && !leaders.Select(x => x.acWorkerDest).OrderBy(x => x).SequenceEqual(job.CalcLeaderList.OrderBy(x => x)))
                    {
                        _thrPrsnWorkerGroupV2Manager.UpdateLeaders(updatedJob.anId, updatedJob.acWorker, leaders, job.CalcLeaderList);
                    }
                }
            }

            // One Save runs after all deletes, inserts and updates have been staged.
            _unitOfWork.Save();

            // The returned list is re-read from the view, so it shows the state after saving,
            // including newly inserted jobs.
            var query = _vHrPrsnjobManager.GetByWorker(request.Worker);
            return _mapper.ProjectTo<EmployeeJob>(query).ToList();
        }

        /// <summary>
        /// Returns the named employment type with its working hours. By default the hours come from
        /// the first parameter row; when the type's AcWorkingHours is one of the manual codes
        /// below, they come from the worker's job instead.
        /// </summary>
        public EmployTypes GetEmploymentType(EmploymentTypeRequest request)
        {
            var manualTimeCodes = new string[] { "F", "U", "N", "R", "S" };

            var employType = _vHrSetEmployTypeV2Manager.GetByName(request.EmploymentType);
            var thrParam = _thrParamManager.Get().FirstOrDefault();

            // .Value throws InvalidOperationException when Get returns no rows, so a parameter row
            // must exist for this method to succeed.
            double workingHours = (thrParam?.anWorkingHours).Value;

            // An unknown type name gives a null employType, and Contains(null) is false, so the
            // default hours stay while Name and WorkingHours come back null. For a manual code, a
            // missing job yields 0 hours rather than the default.
            if (manualTimeCodes.Contains(employType?.AcWorkingHours))
            {
                var prsnJob = _tHrPrsnJobManager.GetJobByWorkerAndId(request.Worker, request.JobId);
                workingHours = prsnJob?.anWorkingHours ?? 0;
            }

            var result = new EmployTypes
            {
                Name = employType?.AcName,
                WorkingHours = employType?.AcWorkingHours,
                WorkingHoursValue = workingHours,
            };

            return result;
        }

        public IEnumerable<ThrJob> GetJobs(string search)
        {
            // Only rows whose acActive is exactly "T" are kept, and each result carries only
            // acName.
            return _thrJobManager.GetJobs(search)
                .Where(x => x.acActive == "T")
                .Select(x => new ThrJob() { acName = x.acName })
                .ToList();
        }

        /// <summary>
        /// Each lookup maps a code column to Key and the name to Value, and leaves filtering by
        /// search to the manager.
        /// </summary>
        public IEnumerable<LookupResponse> GetShiftType(string search)
        {
            return _tHrSetShiftWorkManager
                .Get(search)
                .Select(x => new LookupResponse() { Key = x.AcCode, Value = x.AcName })
                .ToList();
        }

        public IEnumerable<LookupResponse> GetOccupation(string search)
        {
            return _vHrSetOccupSkpManager
                .Get(search)
                .Select(x => new LookupResponse() { Key = x.AcOccup, Value = x.AcName })
                .ToList();
        }

        public IEnumerable<EmployTypes> GetEmployType(string search)
        {
            return _vHrSetEmployTypeV2Manager
                .Get(search)
                .Select(x => new EmployTypes() { Name = x.AcName, WorkingHours = x.AcWorkingHours })
                .ToList();
        }

        public IEnumerable<LookupResponse> GetProfEduc(string search)
        {
            return _vHrSetProfEducManager
                .Get(search)
                .Select(x => new LookupResponse() { Key = x.AcCode, Value = x.AcName })
                .ToList();
        }

        /// <summary>
        /// Inserts one job the same way SaveJobs handles Id 0, saves, and then finds the new row in
        /// the view by worker and the inserted anId.
        /// </summary>
        public EmployeeJob CreateJob(EmployeeJob job)
        {
            var prsnJob = _mapper.Map<THrPrsnJob>(job);

            var newJob = _tHrPrsnJobManager.AddPersonJob(prsnJob);

            if (job.CalcLeaderList != null && job.CalcLeaderList.Any())
            {
                _thrPrsnWorkerGroupV2Manager.AddLeaders(newJob.anId, newJob.acWorker, job.CalcLeaderList);
            }

            _unitOfWork.Save();

            var employeeJob = _vHrPrsnjobManager.GetByWorker(job.Worker).FirstOrDefault(x => x.AnId == newJob.anId);

            return _mapper.Map<EmployeeJob>(employeeJob);
        }

        public EmployeeJob UpdateJob(EmployeeJob job)
        {
            // The job is looked up only among job.Worker's jobs, so an id that belongs to another
            // worker returns null and nothing is written.
            var tHrPrsnJob = _tHrPrsnJobV2Manager.GetByWorker(job.Worker).FirstOrDefault(x => x.anId == job.Id);

            if (tHrPrsnJob == null)
            {
                return null;
            }

            var newtHrPrsnJob = _mapper.Map<THrPrsnJob>(job);

            // anQId is never taken from the request; it is copied from the stored row before the
            // update.
            newtHrPrsnJob.anQId = tHrPrsnJob.anQId;

            var updatedJob = _tHrPrsnJobV2Manager.UpdateJob(newtHrPrsnJob);

            var leaders = _thrPrsnWorkerGroupV2Manager.GetLeadersByWorkerAndJob(updatedJob.acWorker, updatedJob.anId).ToList();

            // обновление руководителей только при изменении списка
            if (job.CalcLeaderList != null && !leaders.Select(x => x.acWorkerDest).OrderBy(x => x).SequenceEqual(job.CalcLeaderList.OrderBy(x => x)))
            {
                _thrPrsnWorkerGroupV2Manager.UpdateLeaders(updatedJob.anId, updatedJob.acWorker, leaders, job.CalcLeaderList);
            }

            _unitOfWork.Save();

            // The result comes from the view after saving, and if the view has no matching row,
            // the mapper receives null.
            var employeeJob = _vHrPrsnjobManager.GetByWorker(job.Worker).FirstOrDefault(x => x.AnId == job.Id);

            return _mapper.Map<EmployeeJob>(employeeJob);
        }

        /// <summary>
        /// Deletes by worker and id through the V2 manager. Unlike CreateJob and UpdateJob, this
        /// method calls no _unitOfWork.Save itself.
        /// </summary>
        public void DeleteJob(string worker, int id)
        {
            var prsnJob = _tHrPrsnJobV2Manager.GetByWorkerAndId(worker, id);

            _tHrPrsnJobV2Manager.Delete(prsnJob);
        }
    }
}
