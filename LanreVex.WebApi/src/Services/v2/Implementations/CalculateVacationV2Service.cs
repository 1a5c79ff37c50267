/*
 * Calculates, lists and looks up employee vacation entitlements. The vacation list is paged by
 * worker rather than by row, and what each user sees depends on their read rights. A calculation
 * first resolves the target workers from the request filters and the caller's own/others rights.
 * It then runs either a manual path, which writes one vacation record per worker and calculates
 * each in turn, or an automatic path, which stamps the formula settings on every worker and
 * calculates them in one call. Worker changes are saved through the shared unit of work before the
 * calculation manager reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using SELTATIX.Contracts.Enums;
using System.Xml.Linq;
using Localization = SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    /// <summary>
    /// Stateless apart from its injected managers, mapper, auth service and unit of work, so each
    /// public method can be called on its own in any order.
    /// </summary>
    public class CalculateVacationV2Service : ICalculateVacationV2Service
    {
        private readonly IvhrPrsnCalendarAuthoManager _vhrPrsnCalendarAuthoManager;
        private readonly IVhrPrsnCalendarAuthoV2Manager _vhrPrsnCalendarAuthoV2Manager;
        private readonly IDepartmentManager _departmentManager;
        private readonly IThrJobManager _thrJobManager;
        private readonly IThrParamManager _thrParamManager;
        private readonly IVHrPrsnVacationV2Manager _vHrPrsnVacationV2Manager;
        private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager;
        private readonly ITHrSetVacationFormulaMManager _tHrSetVacationFormulaMManager;
        private readonly ITHrSetVacationFormulaManager _tHrSetVacationFormulaManager;
        private readonly ITPaUserSettingManager _tPaUserSettingManager;
        private readonly IVHrSetCalendarAbsenceV2Manager _vHrSetCalendarAbsenceV2Manager;
        private readonly IVHrSetPrsnStatusV2Manager _vHrSetPrsnStatusV2Manager;
        private readonly IMapper _mapper;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly ITHrPrsnVacationManager _tHrPrsnVacationManager;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly IVHrPrsnVacationManager _vHrPrsnVacationManager;
        /// <summary>
        /// Shared with the managers, so one Save commits every pending create, delete and update
        /// made through them since the previous Save.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        
        public CalculateVacationV2Service(
            IvhrPrsnCalendarAuthoManager vhrPrsnCalendarAuthoManager,
            IVhrPrsnCalendarAuthoV2Manager vhrPrsnCalendarAuthoV2Manager,
            IDepartmentManager departmentManager,
            IThrJobManager thrJobManager,
            IThrParamManager thrParamManager,
            IVHrPrsnVacationV2Manager vHrPrsnVacationV2Manager,
            ITPaUserPrsnSettingManager tPaUserPrsnSettingManager,
            ITHrSetVacationFormulaMManager tHrSetVacationFormulaMManager,
            ITHrSetVacationFormulaManager tHrSetVacationFormulaManager,
            ITPaUserSettingManager tPaUserSettingManager,
            IVHrSetCalendarAbsenceV2Manager vHrSetCalendarAbsenceV2Manager,
            IVHrSetPrsnStatusV2Manager vHrSetPrsnStatusV2Manager,
            IMapper mapper,
            IUserAuthV2Service userAuthService,
            IThrPrsnManager thrPrsnManager,
            ITHrPrsnVacationManager tHrPrsnVacationManager,
            ITPaSysParamSysManager tPaSysParamSysManager,
            IVHrPrsnVacationManager vHrPrsnVacationManager,
            IUnitOfWork unitOfWork)
        {
            _vhrPrsnCalendarAuthoManager = vhrPrsnCalendarAuthoManager;
            _vhrPrsnCalendarAuthoV2Manager = vhrPrsnCalendarAuthoV2Manager;
            _departmentManager = departmentManager;
            _thrJobManager = thrJobManager;
            _thrParamManager = thrParamManager;
            _vHrPrsnVacationV2Manager = vHrPrsnVacationV2Manager;
            _tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
            _tHrSetVacationFormulaMManager = tHrSetVacationFormulaMManager;
            _tHrSetVacationFormulaManager = tHrSetVacationFormulaManager;
            _tPaUserSettingManager = tPaUserSettingManager;
            _vHrSetCalendarAbsenceV2Manager = vHrSetCalendarAbsenceV2Manager;
            _vHrSetPrsnStatusV2Manager = vHrSetPrsnStatusV2Manager;
            _mapper = mapper;
            _userAuthService = userAuthService;
            _thrPrsnManager = thrPrsnManager;
            _tHrPrsnVacationManager = tHrPrsnVacationManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _vHrPrsnVacationManager = vHrPrsnVacationManager;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Pages by distinct worker, not by vacation row. With Start 10 and Length 10, workers 11
        /// to 20 in code order are chosen, and every yearly row of those workers is returned.
        /// TotalItems is the number of distinct workers, so the client's page count matches the
        /// worker paging.
        /// </summary>
        public PagedResult<PrsnVacation> Get([FromQuery] VacationFilterRequest request, int userId)
        {
            var userData = _userAuthService.Get();

            // A user who has the first read right but not the second is limited to their own
            // worker code, whatever employees the request named.
            if (_userAuthService.CanRead("HRKEDLVCDOPUSTPODATKI") && !_userAuthService.CanRead("HRKEDELAVCIDOPUSTPODATKI"))
            {
                request.Employees = new List<string> { userData.WorkerCode };
            } 
            else if (_userAuthService.IsPersonOnlyLeader())
            {
                // A leader who picked no employees gets every worker their calendar authorisation
                // covers. An explicit selection is passed through unchanged.
                if (request.Employees == null || request.Employees.Count == 0)
                {
                    request.Employees = _vhrPrsnCalendarAuthoManager
                        .GetFilteredWorkers(null, false)
                        .Select(w => w.WorkerCode)
                        .ToList();
                }
            }

            var data = _vHrPrsnVacationV2Manager.Get(request);

            var workersData = data
                .OrderBy(x => x.AcWorker)
                .Select(x => x.AcWorker)
                .Distinct();

            // Left unevaluated and used inside the Contains filter below, so the page of worker
            // codes stays part of the same query instead of being loaded first.
            var workersPaginated = workersData.Skip(request.Start).Take(request.Length);

            var vacationData = data
                .Where(x => workersPaginated.Contains(x.AcWorker))
                .OrderByDescending(x => x.AnYear);
            
            return new PagedResult<PrsnVacation>
            {
                TotalItems = workersData.Count(),
                Items = _mapper.ProjectTo<PrsnVacation>(vacationData)
            };
        }

        /// <summary>
        /// Returns the current calendar year when the parameter flag says to use it, otherwise the
        /// vacation year stored in the first parameter row.
        /// </summary>
        public int GetCalculationYear()
        {
            var param = _thrParamManager.Get().Select(p => new {p.acVacationCurrentYear, p.anVacationYr}).FirstOrDefault();

            return BooleanHelper.FlagToBoolean(param.acVacationCurrentYear) 
                ? DateTime.Now.Year 
                : param.anVacationYr.Value;
        }

        public IEnumerable<string> GetAutomaticCriteria(string criteria)
        {
            var formulaParameters = _tHrSetVacationFormulaManager.GetAutomaticCriteria(criteria);

            return formulaParameters;
        }

        /// <summary>
        /// Previews proportional vacation for the same worker set that a calculation would use,
        /// without writing anything.
        /// </summary>
        public IEnumerable<VacationProportional> ProportionalCalculateVacation(VacationCreateRequest request, int userId)
        {
            var workers = GetWorkersForCalculation(request.VacationInfo, userId)
                ?.Select(x => x.AcWorker);
            var proportional = _tHrPrsnVacationManager.PrepareProportionalCalculation(workers, request.VacationInfo);
            var mapped = _mapper.Map<IEnumerable<VacationProportional>>(proportional);

            return mapped;
        }

        /// <summary>
        /// Proportional data is honoured only when the system localization is SI and the request
        /// asks for it. Otherwise it is cleared before either path runs. CalculationType "V"
        /// selects the manual path, and any other value selects the automatic one.
        /// </summary>
        public IEnumerable<string> CalculateVacation(VacationCreateRequest request, int userId)
        {
            var language = Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization)
                .SingleOrDefault());
            
            if (language != Localization.Code.SI || !request.IsProportional)
            {
                request.VacationProportional = null;
            }

            return request.VacationInfo.CalculationType == "V"
                ? CalculateVacationManual(request.VacationInfo, request.VacationProportional, userId)
                : CalculateVacationAutomatic(request.VacationInfo, request.VacationProportional, userId);
        }

        /// <summary>
        /// Builds manual criteria from the program settings XML. It returns null when no such
        /// setting exists, and an empty sequence when the setting has no matching items with a
        /// value.
        /// </summary>
        public IEnumerable<ManualCriteria> GetManualCriteria()
        {
            var setting = _tPaUserSettingManager.GetProgramSettingsByAcTypeAndAcKey("C", "Program");

            if (setting != null)
            {
                IEnumerable<ManualCriteria> criteriaList = new List<ManualCriteria>();

                var xmlData = System.Xml.Linq.XDocument.Parse(setting.AxData);
                // Only Item elements whose Id is in the allowed manual criteria set are kept. An
                // Item without an Id attribute would throw here.
                var items = xmlData.Descendants("Items").Elements("Item")
                    .Where(n => VacationManualCriteriaItems.Items.Contains(n.Attribute("Id").Value)).ToList();
                
                foreach (var item in items)
                {
                    var value = item.Value.ToString();
                    // This is the element's full XML markup, attributes included, so the Contains
                    // checks below match a key anywhere in the element, such as its Id.
                    var name = item.ToString();
                    if (name == null)
                    {
                        continue;
                    }

                    // The checks run in this order and the first match wins, so each item adds at
                    // most one criterion. An item whose text value is empty is skipped, and the
                    // element's text becomes the criterion title.
                    if (name.Contains("VacationKids", StringComparison.OrdinalIgnoreCase))
                    {
                        criteriaList = !string.IsNullOrEmpty(value)
                            ? criteriaList.Append(new ManualCriteria() {Name = "VacationKids", Title = value})
                            : criteriaList;
                    }
                    else if (name.Contains("VacationDisab", StringComparison.OrdinalIgnoreCase))
                    {
                        criteriaList = !string.IsNullOrEmpty(value)
                            ? criteriaList.Append(new ManualCriteria() {Name = "VacationDisab", Title = value})
                            : criteriaList;
                    }
                    else if (name.Contains("VacationCircum", StringComparison.OrdinalIgnoreCase))
                    {
                        criteriaList = !string.IsNullOrEmpty(value)
                            ? criteriaList.Append(new ManualCriteria() {Name = "VacationCircum", Title = value})
                            : criteriaList;
                    }
                    else if (name.Contains("VacationAdditional", StringComparison.OrdinalIgnoreCase))
                    {
                        criteriaList = !string.IsNullOrEmpty(value)
                            ? criteriaList.Append(new ManualCriteria() {Name = "VacationAdditional", Title = value})
                            : criteriaList;
                    }
                    else if (name.Contains("VacationF1", StringComparison.OrdinalIgnoreCase))
                    {
                        criteriaList = !string.IsNullOrEmpty(value)
                            ? criteriaList.Append(new ManualCriteria() {Name = "VacationF1", Title = value})
                            : criteriaList;
                    }
                    else if (name.Contains("VacationF2", StringComparison.OrdinalIgnoreCase))
                    {
                        criteriaList = !string.IsNullOrEmpty(value)
                            ? criteriaList.Append(new ManualCriteria() {Name = "VacationF2", Title = value})
                            : criteriaList;
                    }
                    else if (name.Contains("VacationF3", StringComparison.OrdinalIgnoreCase))
                    {
                        criteriaList = !string.IsNullOrEmpty(value)
                            ? criteriaList.Append(new ManualCriteria() {Name = "VacationF3", Title = value})
                            : criteriaList;
                    }
                }

                return criteriaList;
            }

            return null;
        }

        /// <summary>
        /// Worker codes come from the V2 calendar authorisation filter, so the lookup holds only
        /// workers visible to the caller. Images are built only when setAvatar is true, and both
        /// fields are empty strings otherwise.
        /// </summary>
        public List<EmployeeFilterData> GetEmployeesLookup(string search, bool setAvatar = false)
        {
            var employees = _vhrPrsnCalendarAuthoV2Manager.GetFilteredWorkers(search).Select(x => new EmployeeFilterData()
            {
                WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ? x.AcWorker : x.AcName + " " + x.AcSurname,
                WorkerCode = x.AcWorker,
                ProfilePicture = setAvatar ? ImageHelper.GetOptimalSizeImage(x.AcPicture) : string.Empty,
                Avatar = setAvatar ? ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname) : string.Empty,
                Active = x.AcActive
            }).ToList();
            
            return employees;
        }

        public IEnumerable<string> GetCalculationCriteriaLookup()
        {
            var result = _tHrSetVacationFormulaMManager.GetFilterDropdownData();

            return result;
        }

        public IEnumerable<SetCalendarAbsence> GetAbsenceTypes(string search = "")
        {
            var calendarAbsenceTypes = _vHrSetCalendarAbsenceV2Manager.GetAbsenceTypes(search);
            var calendarAbsenceTypesData = _mapper.ProjectTo<SetCalendarAbsence>(calendarAbsenceTypes);

            return calendarAbsenceTypesData;
        }

        public IEnumerable<EmploymentStatusFilterData> GetEmploymentStatusLookup(string search = "")
        {
            var employmentStatuses = _vHrSetPrsnStatusV2Manager.GetFilterDropdownData(search)
                .Select(q => new EmploymentStatusFilterData { Name = q.AcName }).ToList();

            return employmentStatuses;
        }

        #region HelperMethods
        /// <summary>
        /// For each worker, an existing record for the year is either deleted, when RewritePeriod
        /// is set, or causes that worker to be skipped. A new record is then mapped from the
        /// request, the worker is marked as "V", and the record is saved and calculated. The result
        /// holds one entry per calculated worker, so skipped workers add nothing.
        /// </summary>
        private IEnumerable<string> CalculateVacationManual(VacationInfo request, List<VacationProportional> proportionalVacations, int userId)
        {
            try
            {
                var workersForCalculation = GetWorkersForCalculation(request, userId);
                
                var result = new List<string>();
                foreach (var worker in workersForCalculation)
                {
                    var vacation = _tHrPrsnVacationManager.GetById(worker.AcWorker, request.Year);
                    if (vacation != null)
                    {
                        if (request.RewritePeriod)
                        {
                            _tHrPrsnVacationManager.Delete(vacation);
                        }
                        else
                        {
                            continue;
                        }
                    }

                    // This runs before the new record is created, so it reads the stored history
                    // as it was before this calculation.
                    var vacationLastYear = GetVacationLastYear(worker.AcWorker, workersForCalculation.Count(), request);

                    var newVacation = new THrPrsnVacation();
                    // The whole request is mapped onto the record. The worker code and last-year
                    // carry-over are then overwritten per worker.
                    newVacation = _mapper.Map<THrPrsnVacation>(request);
                    newVacation.AcWorker = worker.AcWorker;
                    newVacation.AnVacationLastYr = vacationLastYear;
                    _tHrPrsnVacationManager.Create(newVacation);
                    ChangeWorkerVacationCalcType(worker.AcWorker, "V", userId);
                    // Saving here commits the deletion, the new record and the calc type before
                    // CalculateManual runs for this worker.
                    _unitOfWork.Save();
                    
                    var calculationResult = _tHrPrsnVacationManager.CalculateManual(worker.AcWorker, request.Year, request.IsDateEnd, request.RewritePeriod, request.DateCalcLOS, proportionalVacations);
                    result.Add(calculationResult);    
                }
                
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Marks every target worker as "F", then applies the chosen formula and the
        /// additional-days value, with one save after each step. All workers are then calculated in
        /// a single manager call.
        /// </summary>
        private IEnumerable<string> CalculateVacationAutomatic(VacationInfo request, List<VacationProportional> proportionalVacations, int userId)
        {
            try
            {
                // This is a deferred projection over the resolved list, so each parameter step and
                // the final call enumerate it again.
                var workersForCalculation = GetWorkersForCalculation(request, userId)
                    ?.Select(x => x.AcWorker);

                ChangeWorkerVacationParameter(workersForCalculation, "F", userId, ChangeWorkerVacationCalcType);   
                ChangeWorkerVacationParameter(workersForCalculation, request.CalculationCriteria, userId, ChangeWorkerVacationFormula);   
                // The number travels as a string to fit the shared action signature and is parsed
                // back in ChangeWorkerVacationAdditional.
                ChangeWorkerVacationParameter(workersForCalculation, request.VacationAdditional.ToString(), userId, ChangeWorkerVacationAdditional);   
        
                var result = _tHrPrsnVacationManager.CalculateAutomatic(workersForCalculation, request.Year, request.IsDateEnd, request.RewritePeriod, request.DateCalcLOS, proportionalVacations);
                
                return result;   
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// With no employees selected, the user's own worker is included only with CanUpdateOwn and
        /// all other workers only with CanUpdateOthers. Department, job and status filters then
        /// narrow that set. With explicit employees, only those codes are kept and the other
        /// filters are not applied.
        /// </summary>
        private List<VHrPrsnCalendarAutho> GetWorkersForCalculation(VacationInfo request, int userId)
        {
            var workersForCalculation = _vhrPrsnCalendarAuthoManager.GetWorkersForVacation();

            var workers = new List<VHrPrsnCalendarAutho>();
            
            // A selection of one empty string counts as no selection, the same as null or an empty
            // list.
            bool noEmployeesSelected = request.Employees == null || !request.Employees.Any() || (request.Employees.Count() == 1 && string.IsNullOrEmpty(request.Employees.FirstOrDefault()));
            if (noEmployeesSelected)
            {
                // When the user has no linked worker this is null, so every candidate is treated
                // as another worker and needs CanUpdateOthers.
                var currentWorkerCode = GetWorkerCode(userId);
                
                workers = workersForCalculation
                    .Where(x => (x.AcWorker == currentWorkerCode && request.CanUpdateOwn) || (x.AcWorker != currentWorkerCode && request.CanUpdateOthers))
                    .ToList();
            }
            else
            {
                workers = workersForCalculation
                    .Where(x => request.Employees.Contains(x.AcWorker))
                    .ToList();
            }
            
            if (noEmployeesSelected)
            {
                // This filter runs only if at least one criterion list is non-empty. A null list
                // is ignored, but an empty non-null list then matches no worker.
                if ((request.Departments != null && request.Departments.Any()) 
                    || (request.WorkingPlaces != null && request.WorkingPlaces.Any()) 
                    || (request.WorkingStatuses != null && request.WorkingStatuses.Any()))
                {
                    workers = workers
                        .Where(x => (request.Departments == null || request.Departments.Contains(x.AcDept)) 
                                    && (request.WorkingPlaces == null || request.WorkingPlaces.Contains(x.AcJob)) 
                                    && (request.WorkingStatuses == null || request.WorkingStatuses.Contains(x.AcActive)))
                        .ToList();
                }
            }

            return workers;
        }

        private string GetWorkerCode(int userId)
        {
            var worker = _thrPrsnManager.GetWorkerByUserId(userId);

            return worker?.AcWorker;
        }
        
        /// <summary>
        /// Applies one setter to every worker key and saves once at the end, so all updates of one
        /// step are committed together. A null key sequence does nothing and does not save.
        /// </summary>
        private void ChangeWorkerVacationParameter(
            IEnumerable<string> workerKeys, 
            string value, 
            int userId, 
            Action<string, string, int> action)
        {
            if (workerKeys != null)
            {
                foreach (var workerKey in workerKeys)
                {
                    action(workerKey, value, userId);
                }
                _unitOfWork.Save();
            }
        }
        
        /// <summary>
        /// Loads the first worker for the key, sets the calc type and queues the update under
        /// userId. The caller is responsible for saving.
        /// </summary>
        private void ChangeWorkerVacationCalcType(string workerKey, string calcType, int userId)
        {
            var worker = _thrPrsnManager.GetById(workerKey).FirstOrDefault();
            worker.AcVacationCalcType = calcType;
            _thrPrsnManager.Update(worker, userId);
        }
        
        private void ChangeWorkerVacationFormula(string workerKey, string vacationFormula, int userId)
        {
            var worker = _thrPrsnManager.GetById(workerKey).FirstOrDefault();
            worker.AcFormulaVacation = vacationFormula;
            _thrPrsnManager.Update(worker, userId);
        }
        
        /// <summary>
        /// A value that does not parse as an int is stored as 0.
        /// </summary>
        private void ChangeWorkerVacationAdditional(string workerKey, string vacationAdditional, int userId)
        {
            int.TryParse(vacationAdditional, out int addValue);
            var worker = _thrPrsnManager.GetById(workerKey).FirstOrDefault();
            worker.AcFormulaVacationAdd = addValue;
            _thrPrsnManager.Update(worker, userId);
        }

        /// <summary>
        /// Returns the request's entered carry-over when exactly one employee was requested and one
        /// worker was resolved. Otherwise it returns the carry-over stored on the worker's most
        /// recent vacation year, or 0 when none is found. For example, with stored years 2 and 3
        /// and several workers, the value on year 3 is used.
        /// </summary>
        private decimal GetVacationLastYear(string worker, int workerCount, VacationInfo request)
        {
            // The newest stored year for the worker. When the worker has none, this is the default
            // value.
            var lastVacationYear = _vHrPrsnVacationManager.GetWorkerVacationYears(worker)
                .OrderByDescending(x => x)
                .FirstOrDefault();
                
            if (request.Employees?.Count() == 1 && workerCount == 1) // a single selected worker keeps the entered last year vacation as is
            {
                return request.VacationLastYr;
            } 

            var vacationLastYear = _vHrPrsnVacationManager.GetById(worker, lastVacationYear)?.AnVacationLastYr ?? 0;
            
            return vacationLastYear;
        }

        #endregion
    }
}
