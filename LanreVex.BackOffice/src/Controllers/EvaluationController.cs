/*
 * Shows and edits employee evaluations for users holding HRKE or HRKEDELAVCISS with the GR_WR
 * granule. Most actions first check IsOnlyOwnDataAccess; for self-service users they force the
 * worker to the user's own code or display name before calling the evaluation and employee
 * services. Index renders the full page, Evaluations refreshes the list partial for a date range
 * and GetWorkers feeds the worker grid. The dropdown actions return serialized search results.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.Contracts.DataContracts;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    [SiteHelp(HelpId = "1000001777", ExampleHelpId = "1000003277")]
    [RedirectAuthorize(Roles = "HRKE,HRKEDELAVCISS", Granules = "GR_WR")]
    public class EvaluationController : SeltatixController
    {
        private readonly IEvaluationService _evaluationService;
        private readonly IEmployeesService _employeeService;

        public EvaluationController(IAuthInfo authInfo, IEvaluationService evaluationService, IEmployeesService employeeService) : base(authInfo)
        {
            _evaluationService = evaluationService;
            _employeeService = employeeService;
        }

        public async Task<ActionResult> Index(string id)
        {
            // An empty id also falls back to the signed-in worker, so the page opens on the user's
            // own evaluations.
            if (string.IsNullOrEmpty(id) || IsOnlyOwnDataAccess())
                id = _authInfo.WorkerCode();

            var evaluations = await _evaluationService.Get(id, "", "");
            var employee = Mapper.Map<EmployeeCreateViewModel>(await _employeeService.GetEmployeeHeaderData(id));
            return View("Index", new EvaluationViewModel()
            {
                Evaluations = evaluations,
                Employee = employee
            });
        }

        public async Task<PartialViewResult> Evaluations(string worker = "", string dateFrom = "", string dateTo = "")
        {
            if (IsOnlyOwnDataAccess())
                worker = _authInfo.WorkerCode();

            var evaluations = await _evaluationService.Get(worker, dateFrom, dateTo);
            return PartialView("_Evaluations", evaluations);
        }

        [HttpPost]
        public async Task<JsonResult> GetWorkers(EvaluationGridFilterModel filterModel)
        {
            if (IsOnlyOwnDataAccess())
            {
                filterModel.Keywords = _authInfo.DisplayName();
            }

            // A keyword that is part of the localized Evaluated label filters by status F, and one
            // that is part of the InWork label filters by D. For example, keyword eval with label
            // Evaluated gives F. Evaluated is checked first, and other keywords leave Status
            // untouched.
            if (filterModel.Keywords != null && Localizer.Loc.Evaluated.ToLower().Contains(filterModel.Keywords.ToLower()))
                filterModel.Status = "F";
            else
                if (filterModel.Keywords != null && Localizer.Loc.InWork.ToLower().Contains(filterModel.Keywords.ToLower()))
            {
                filterModel.Status = "D";
            }

            var employeesRequest = Mapper.Map<EmployeePagedRequest>(filterModel);
            var filteredRequest = DataTablesHelper.SetFilteringData<EmployeePagedRequest>(employeesRequest, Request);
            var result = await _evaluationService.GetWorkers(filteredRequest);
            var workers = DataTablesHelper.GenerateDataTablesResponse<PaEmployee, EmployeesGridData>(result, filterModel);

            return Json(workers, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// True when the user lacks HRKEDELAVCI but has HRKEDELAVCISS, the self-service case that
        /// limits the actions that check it to the user's own data.
        /// </summary>
        public bool IsOnlyOwnDataAccess()
        {
            return !_authInfo.CanAccess("HRKEDELAVCI") && _authInfo.CanAccess("HRKEDELAVCISS");
        }

        [HttpPost]
        public async Task Edit(PrsnEvaluation evalData)
        {
            // Self-service users posting another worker's evaluation get no save and no error.
            if (IsOnlyOwnDataAccess() && evalData.Worker != _authInfo.WorkerCode())
                return;

            await _evaluationService.Edit(evalData);
        }

        /// <summary>
        /// Returns the serialized JSON text itself, not a JsonResult.
        /// </summary>
        [HttpGet]
        public async Task<string> GradeDropdownValues(string searchTerm = "")
        {
            return JsonConvert.SerializeObject(await _evaluationService.GetGradeDropdownValues(searchTerm));

        }

        [HttpGet]
        public async Task<string> WorkerDropdownValues(string searchTerm = "")
        {
            return JsonConvert.SerializeObject(await _employeeService.WorkerDropdownValues(searchTerm));

        }
    }
}
