/*
 * Serves worker evaluation data in four ways: it lists evaluable workers with their leaders and
 * grade, returns one worker's person-level evaluations with their per-position evaluations nested
 * inside, updates an evaluation, and looks up grade codes. Data is read through several managers
 * and mapped to contract types with the inherited mapper. An edit writes through the managers,
 * calls Save on the unit of work, and then asks the job-evaluation manager to recalculate. Private
 * helpers derive caller-specific values from claims and stored settings: the worker code, the
 * leader-only setting, an own-data permission flag and the sum-points program setting.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Web;
using System.Xml.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/evaluation")]
    public class EvaluationController(IMapper mapper, IThrSetEvalManager thrSetEvalManager, IThrPrsnjobEvalPosManager thrPrsnjobEvalPosManager, IThrPrsnManager thrPrsnManager, IvhrPrsnManager vhrPrsnManager, ITPaUserPrsnSettingManager tPaUserPrsnSettingManager, IAuthorizationManager authorizationManager, IThrPrsnjobEvalManager thrPrsnjobEvalManager, IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager, IUnitOfWork unitOfWork, ITPaUserSettingManager tPaUserSettingManager) : PantheonController(mapper)
    {
        /// <summary>
        /// Id of the Item element that GetSumPointsSetting looks for inside the program settings
        /// XML.
        /// </summary>
        private const string SumPointsSettings = "HREvalSumPoints";
        private readonly IThrSetEvalManager _thrSetEvalManager = thrSetEvalManager;
        private readonly IThrPrsnjobEvalPosManager _thrPrsnjobEvalPosManager = thrPrsnjobEvalPosManager;
        private readonly IThrPrsnManager _thrPrsnManager = thrPrsnManager;
        private readonly IvhrPrsnManager _vhrPrsnManager = vhrPrsnManager;
        private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
        private readonly IAuthorizationManager _authorizationManager = authorizationManager;
        private readonly IThrPrsnWorkerGroupManager _thrPrsnWorkerGroupManager = thrPrsnWorkerGroupManager;
        private readonly IThrPrsnjobEvalManager _thrPrsnjobEvalManager = thrPrsnjobEvalManager;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly ITPaUserSettingManager _tPaUserSettingManager = tPaUserSettingManager;

        [HttpGet]
        public ActionResult<EvaluationData> Get(string worker = "", string dateFrom = "", string dateTo = "")
        {
            string workerCode = GetWorkerCode();
            bool personOnlyLeader = IsPersonOnlyLeader();
            bool hrKE = HasPermissionForOwnData();

            // When no worker is given, the first entry by WorkerCode is taken from the caller's
            // dropdown data, which is filtered by worker code, user id, the leader-only setting
            // and the own-data flag. If that list is empty, worker becomes null.
            if (string.IsNullOrEmpty(worker))
            {
                var employee = _vhrPrsnManager.GetFilterDropdownData(workerCode, UserClaimsHelper.Id(User), personOnlyLeader, hrKE).OrderBy(q => q.WorkerCode).FirstOrDefault();

                worker = employee?.WorkerCode;
            }

            var evalSumPoints = GetSumPointsSetting();

            var prsnEvaluationData = _mapper.Map<List<PrsnEvaluation>>(_thrPrsnjobEvalManager.GetJobEvalsByWorker(worker, dateFrom, dateTo));

            var evaluationData = _mapper.Map<List<Evaluation>>(_thrPrsnjobEvalPosManager.GetEvaluationByWorker(worker, dateFrom, dateTo));

            var categoryData = _mapper.Map<IEnumerable<EvaluationCategory>>(_thrSetEvalManager.GetEvaluationCategories());

            // Each person-level evaluation receives the position evaluations that share its
            // Worker, Period and JobId. One with no match gets an empty list.
            foreach (var item in prsnEvaluationData)
            {
                item.Evaluations = evaluationData.Where(q => q.Worker == item.Worker && q.Period == item.Period && q.JobId == item.JobId).ToList();
            }

            var data = new EvaluationData()
            {
                Worker = worker,
                SumPoints = evalSumPoints,
                PrsnEvalutions = prsnEvaluationData
            };


            return data;
        }

        [HttpGet("workers-evaluation")]
        public ActionResult<PagedResult<PaEmployee>> GetWorkersForEvaluation([FromQuery] EmployeePagedRequest data)
        {
            var workers = _mapper.Map<IEnumerable<PaEmployee>>(_vhrPrsnManager.GetWorkersForEvaluation().ToList());

            // All job evaluations and active leader links are loaded once and then matched to each
            // worker in memory.
            var evaluationData = _thrPrsnjobEvalManager.GetJobEvals();

            var allLeaders = _thrPrsnWorkerGroupManager.GetAllActiveLeaders();

            foreach (var worker in workers)
            {
                //get worker leaders
                worker.Leaders = allLeaders.Where(q => q.acWorker == worker.Worker).Select(q => q.acWorkerDest);

                // When FilterDateFrom is set and equals FilterDateTo, grade and status come from
                // the evaluation for exactly that period. Otherwise they come from the evaluation
                // with the highest acPeriod; for example, periods 01 and 02 give the values from
                // 02. With no match, Grade is its type's default and GradeStatus is null.
                if ((data.FilterDateFrom != null) && (data.FilterDateFrom == data.FilterDateTo))
                {
                    worker.Grade = evaluationData.Where(q => q.acWorker == worker.Worker && q.acPeriod == data.FilterDateFrom).OrderByDescending(q => q.acPeriod).Select(q => q.anRevalue).FirstOrDefault();
                    worker.GradeStatus = evaluationData.Where(q => q.acWorker == worker.Worker && q.acPeriod == data.FilterDateFrom).OrderByDescending(q => q.acPeriod).Select(q => q.acStatus).FirstOrDefault();
                }
                else
                {
                    worker.Grade = evaluationData.Where(q => q.acWorker == worker.Worker).OrderByDescending(q => q.acPeriod).Select(q => q.anRevalue).FirstOrDefault();
                    worker.GradeStatus = evaluationData.Where(q => q.acWorker == worker.Worker).OrderByDescending(q => q.acPeriod).Select(q => q.acStatus).FirstOrDefault();
                }
            }

            // An empty Keywords keeps every worker. Otherwise a worker stays when Keywords
            // appears, ignoring case, in the worker code, surname, name, department, job, the
            // grade's text or any leader code.
            workers = workers.Where(x =>
                (string.IsNullOrEmpty(data.Keywords)
                    || ((x.Worker != null && x.Worker.ToLower().Contains(data.Keywords.ToLower()))
                    || x.Surname != null && x.Surname.ToLower().Contains(data.Keywords.ToLower())
                    || x.Name != null && x.Name.ToLower().Contains(data.Keywords.ToLower())
                    || x.Department != null && x.Department.ToLower().Contains(data.Keywords.ToLower())
                    || x.Job != null && x.Job.ToLower().Contains(data.Keywords.ToLower())
                    || x.Grade.ToString().Contains(data.Keywords.ToLower())
                    || x.GradeStatus != null && data.Status != null && x.GradeStatus.ToLower().Contains(data.Status.ToLower())
                    || (x.Leaders != null && x.Leaders.Any(q => q.Contains(data.Keywords.ToLower(), StringComparison.OrdinalIgnoreCase))))));

            // TotalItems and Items are both taken from the same filtered sequence.
            var result = new PagedResult<PaEmployee>()
            {
                TotalItems = workers.Count(),
                Items = workers
            };

            return result;
        }

        [HttpPut("edit-evaluation")]
        public void Edit([FromBody] PrsnEvaluation prsnEvalData)
        {
            // Worker arrives URL-encoded and is decoded before it is used for the update and the
            // recalculation.
            prsnEvalData.Worker = HttpUtility.UrlDecode(prsnEvalData.Worker);
            //save general evaluation per person
            if (prsnEvalData.Updated)
            {
                _thrPrsnjobEvalManager.Update(prsnEvalData, UserClaimsHelper.Id(User));
            }

            // Only the first position evaluation flagged Updated is written. Other position
            // evaluations in the request are read only for their Ponder values.
            var evalForUpdate = prsnEvalData.Evaluations?.FirstOrDefault(q => q.Updated);

            if (evalForUpdate != null)
            {
                // allPonder sums Ponder over every position evaluation in the request, flagged or
                // not; for example, 30, 50 and 20 give 100.
                decimal allPonder = 0;

                prsnEvalData.Evaluations.ForEach(eval => {
                    allPonder += eval.Ponder;
                });

                // The grade's anValue is found by matching SetEval2 against acSetEval. A missing
                // grade or a null value gives 0.
                decimal anValue = _thrSetEvalManager.GetEvaluationGrades().Where(x => x.acSetEval == evalForUpdate.SetEval2)
                    .Select(x => x.anValue).FirstOrDefault() ?? 0;


                _thrPrsnjobEvalPosManager.Update(evalForUpdate, UserClaimsHelper.Id(User), anValue, allPonder, prsnEvalData.SumPoints);
            }

            // Save is called before CalcEvaluation, so the recalculation runs only after both
            // updates have been passed to the unit of work.
            _unitOfWork.Save();

            _thrPrsnjobEvalManager.CalcEvaluation(prsnEvalData.Worker, prsnEvalData.JobId, prsnEvalData.Period, prsnEvalData.SumPoints);
        }

        [HttpGet]
        [Route("grades-lookup-items/{searchTerm?}")]
        public ActionResult<IEnumerable<GradeLookupItems>> GetGrades(string searchTerm = "") =>
            _thrSetEvalManager.GetEvaluationGrades()
            .Where(x => string.IsNullOrEmpty(searchTerm) || x.acSetEval.ToLower()
            .Contains(searchTerm.ToLower()) || x.acSetEval.ToLower().Contains(searchTerm.ToLower()))
            .Select(q => new GradeLookupItems() { SetEval = q.acSetEval }).ToList();
        private bool GetSumPointsSetting()
        {
            // Reads the program settings record with type "C" and key "Program". If there is no
            // such record, the result is false.
            var sumPoints = _tPaUserSettingManager.GetProgramSettingsByAcTypeAndAcKey("C", "Program");

            if (sumPoints != null)
            {
                var doc = System.Xml.Linq.XDocument.Parse(sumPoints.AxData);

                // Searches the stored XML for the Items/Item element whose Id is the sum-points
                // key. Its text is converted by BooleanHelper, and a missing item passes null to
                // the helper.
                var item = doc.Descendants("Items").Elements("Item").Where(n => n.Attribute("Id").Value == SumPointsSettings).FirstOrDefault();

                return BooleanHelper.FlagToBoolean(item?.Value.ToString());
            }

            return false;
        }

        private bool IsPersonOnlyLeader()
        {
            var personSetting = _tPaUserPrsnSettingManager.Get(UserClaimsHelper.Id(User));

            // A user without a stored person setting is treated as not leader-only.
            var personOnlyLeader = personSetting != null ? personSetting.PersonOnlyLeader : false;

            return personOnlyLeader;
        }

        private string GetWorkerCode()
        {
            var worker = _thrPrsnManager.GetWorkerByUserId(UserClaimsHelper.Id(User));

            // Returns null when the user has no linked worker record.
            return worker?.AcWorker;
        }

        private bool HasPermissionForOwnData()
        {
            // Each permission claim value is parsed into a PaUserAuthentication that carries a
            // Function and rights such as CanSelect.
            var userRights = User.Claims.Where(c => c.Type == "PantheonWebApiClaim/Permission")
                .Select(c => new PaUserAuthentication(c.Value));

            var hrke = userRights.Where(s => s.Function == "HRKE").FirstOrDefault();
            var hrkedelavciss = userRights.Where(s => s.Function == "HRKEDELAVCISS").FirstOrDefault();

            // True only when the user has no select right on HRKE, either because that entry is
            // absent or because it lacks select, and does have select on HRKEDELAVCISS.
            var hasPermissionForOwnData = (hrke == null || !hrke.CanSelect) && hrkedelavciss != null && hrkedelavciss.CanSelect;

            return hasPermissionForOwnData;
        }
    }
}
