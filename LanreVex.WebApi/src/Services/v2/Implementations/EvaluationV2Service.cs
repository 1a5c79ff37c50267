/*
 * Reads, updates, saves and deletes job evaluations for a worker, where each evaluation header has
 * its own per-position evaluation rows. Get fetches headers and positions separately through the
 * v2 managers, maps them, and attaches positions to each header by matching worker, period and job
 * id. Save runs Edit once per submitted header. Edit updates the header, updates each position
 * with a grade value and the total of all position weights, saves, asks the manager to
 * recalculate, then reloads the header and its positions for the response. Every result carries a
 * sum-points flag read from an XML program setting by GetSumPointsSetting.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Collections.Generic;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using System.Xml.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class EvaluationV2Service : IEvaluationV2Service
    {
        /// <summary>
        /// Id attribute value of the Item element that GetSumPointsSetting looks for inside the
        /// program settings XML.
        /// </summary>
        private const string SumPointsSettings = "HREvalSumPoints";
        private readonly IThrSetEvalManager _thrSetEvalManager;
        private readonly IThrPrsnjobEvalPosV2Manager _thrPrsnjobEvalPosV2Manager;
        private readonly IThrPrsnjobEvalPosManager _thrPrsnjobEvalPosManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly IVHrPrsnjobManager _vHrPrsnjobManager;
        private readonly IThrPrsnJobV2Manager _thrPrsnJobV2Manager;
        private readonly ITPaUserPrsnSettingManager _tPaUserPrsnSettingManager;
        private readonly IAuthorizationManager _authorizationManager;
        private readonly IThrPrsnWorkerGroupManager _thrPrsnWorkerGroupManager;
        private readonly IThrPrsnjobEvalV2Manager _thrPrsnjobEvalV2Manager;
        private readonly IThrPrsnjobEvalManager _thrPrsnjobEvalManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITPaUserSettingManager _tPaUserSettingManager;
        private readonly IMapper _mapper;

        public EvaluationV2Service(
                IMapper mapper,
                IThrSetEvalManager thrSetEvalManager,
                IThrPrsnjobEvalPosV2Manager thrPrsnjobEvalPosV2Manager,
                IThrPrsnjobEvalPosManager thrPrsnjobEvalPosManager,
                IThrPrsnManager thrPrsnManager,
                IvhrPrsnManager vhrPrsnManager,
                IThrPrsnJobV2Manager thrPrsnJobV2Manager,
                IVHrPrsnjobManager vHrPrsnjobManager,
                ITPaUserPrsnSettingManager tPaUserPrsnSettingManager,
                IAuthorizationManager authorizationManager,
                IThrPrsnjobEvalV2Manager thrPrsnjobEvalV2Manager,
                IThrPrsnjobEvalManager thrPrsnjobEvalManager,
                IThrPrsnWorkerGroupManager thrPrsnWorkerGroupManager,
                IUnitOfWork unitOfWork,
                ITPaUserSettingManager tPaUserSettingManager
            )
        {
            _thrSetEvalManager = thrSetEvalManager;
            _thrPrsnjobEvalPosV2Manager = thrPrsnjobEvalPosV2Manager;
            _thrPrsnjobEvalPosManager = thrPrsnjobEvalPosManager;
            _thrPrsnManager = thrPrsnManager;
            _vhrPrsnManager = vhrPrsnManager;
            _vHrPrsnjobManager = vHrPrsnjobManager;
            _tPaUserPrsnSettingManager = tPaUserPrsnSettingManager;
            _authorizationManager = authorizationManager;
            _thrPrsnjobEvalV2Manager = thrPrsnjobEvalV2Manager;
            _thrPrsnjobEvalManager = thrPrsnjobEvalManager;
            _thrPrsnWorkerGroupManager = thrPrsnWorkerGroupManager;
            _unitOfWork = unitOfWork;
            _tPaUserSettingManager = tPaUserSettingManager;
            _mapper = mapper;
            _thrPrsnJobV2Manager = thrPrsnJobV2Manager;
        }

        /// <summary>
        /// Headers and positions are loaded for the same request and joined in memory, so the
        /// request filters must select matching sets; a position that matches no header is left out
        /// of the response.
        /// </summary>
        public EvaluationData Get(EvaluationRequest request)
        {
            var sumPoints = GetSumPointsSetting();
            var evalutions = _mapper.Map<List<PrsnEvaluation>>(_thrPrsnjobEvalV2Manager.GetJobEvalsByWorker(request));
            var posEvalutions = _mapper.Map<List<Evaluation>>(_thrPrsnjobEvalPosV2Manager.GetEvaluationByWorker(request));
            foreach (var item in evalutions)
            {
                // A position belongs to a header only when Worker, Period and JobId all match; for
                // example a header for worker W, period P, job 5 gets only the positions with W, P
                // and 5.
                item.Evaluations = posEvalutions
                    .Where(q => q.Worker == item.Worker && q.Period == item.Period && q.JobId == item.JobId)
                    .ToList();

                // The flag is read once before the loop and copied onto every header as well as
                // onto the response.
                item.SumPoints = sumPoints;
            }
            var response = new EvaluationData()
            {
                Worker = request.Worker,
                SumPoints = sumPoints,
                PrsnEvalutions = evalutions
            };
            return response;
        }


        /// <summary>
        /// Filters the worker's jobs by a case-insensitive substring of the job name, so search
        /// "eng" matches "Senior Engineer"; a null or empty search returns all of the worker's
        /// jobs, with the job id as text in Key.
        /// </summary>
        public List<LookupResponse> GetEmployeeJobs(string worker, string search)
        {
            var items = _thrPrsnJobV2Manager.GetByWorker(worker)
                        .Where(x => string.IsNullOrEmpty(search) || x.acJob.ToLower().Contains(search.ToLower()))
                        .Select(x => new LookupResponse()
                        {
                            Key = x.anId.ToString(),
                            Value = x.acJob
                        }).ToList();
            return items;
        }

        public EmployeeJob GetLastEmployeeJob(string worker)
        {
            // The job with the highest id is treated as the latest; null is returned when the
            // worker has no jobs, which GetDefaultEvaluationRequest turns into job id 0.
            var item = _thrPrsnJobV2Manager.GetByWorker(worker).OrderByDescending(x => x.anId).FirstOrDefault();
            if (item != null)
            {
                return new EmployeeJob
                {
                    Id = item.anId,
                    Job = item.acJob
                };
            }            
            return null;
        }

        /// <summary>
        /// Reads the settings record with type "C" and key "Program" and parses its AxData as XML,
        /// so AxData must be well-formed; each Item under an Items element must carry an Id
        /// attribute, because its Value is read without a null check. A missing record gives false.
        /// </summary>
        private bool GetSumPointsSetting()
        {
            var tPaUserSetting = _tPaUserSettingManager.GetProgramSettingsByAcTypeAndAcKey("C", "Program");
            if (tPaUserSetting is not null)
            {
                var settingData = XDocument.Parse(tPaUserSetting.AxData);
                var settingItem = settingData
                    .Descendants("Items")
                    .Elements("Item")
                    .Where(n => n.Attribute("Id").Value == SumPointsSettings)
                    .FirstOrDefault();
                // When no Item matches, the null-conditional makes the argument null and
                // FlagToBoolean decides the result.
                return BooleanHelper.FlagToBoolean(settingItem?.Value.ToString());
            }
            return false;
        }
        /// <summary>
        /// Order matters: the header is updated, then every position, then changes are saved, then
        /// CalcEvaluation runs for the same worker, job and period, and only after that is the
        /// header reloaded, so the returned data reflects the recalculation.
        /// </summary>
        public PrsnEvaluation Edit(PrsnEvaluation prsnEvalData, int userId)
        {
            _thrPrsnjobEvalManager.Update(prsnEvalData, userId);

            // Sum of the Ponder weights of all positions, passed unchanged to each position
            // update; weights 2, 3 and 5 give 10 for every position.
            var allPonder = 0m;
            prsnEvalData.Evaluations.ForEach(eval => allPonder += eval.Ponder);

            foreach (var eval in prsnEvalData.Evaluations)
            {
                // The grade value is the anValue of the first grade whose code equals the
                // position's SetEval2; if no grade matches, the result is null and
                // GetValueOrDefault passes 0.
                var result = _thrSetEvalManager.GetEvaluationGrades()
                    .Where(x => x.acSetEval == eval.SetEval2)
                    .Select(x => x.anValue)
                    .FirstOrDefault();
                _thrPrsnjobEvalPosV2Manager.Update(eval, userId, result.GetValueOrDefault(), allPonder, prsnEvalData.SumPoints);
            }

            _unitOfWork.Save();
            _thrPrsnjobEvalV2Manager.CalcEvaluation(prsnEvalData.Worker, prsnEvalData.JobId, prsnEvalData.Period, prsnEvalData.SumPoints);

            // AnQId must name an existing header; otherwise FirstOrDefault yields null and setting
            // Evaluations on the next line throws.
            var item = _thrPrsnjobEvalV2Manager.GetByQid(prsnEvalData.AnQId).ProjectTo<PrsnEvaluation>(_mapper.ConfigurationProvider).FirstOrDefault();

            item.Evaluations = _thrPrsnjobEvalPosV2Manager.GetEvaluationByPrsnEval(item.Worker, item.Period, item.JobId).ProjectTo<Evaluation>(_mapper.ConfigurationProvider).ToList();
            // SumPoints is copied from the input rather than read back from storage.
            item.SumPoints = prsnEvalData.SumPoints;
            return item;
        }

        /// <summary>
        /// The submitted list must not be empty, because First throws on an empty list; the
        /// response worker is taken from the first header.
        /// </summary>
        public EvaluationData Save(EvaluationData evaluationData, int userId)
        {
            var prsnEvalutions = evaluationData.PrsnEvalutions;
            var worker = prsnEvalutions.First().Worker;
            var responseEvalutions = new List<PrsnEvaluation>();

            foreach (var item in prsnEvalutions)
            {
                // Each Edit already saves and recalculates its own header before the next one is
                // processed.
                var result = Edit(item, userId);
                responseEvalutions.Add(result);
            }
            _unitOfWork.Save();

            // SumPoints is read again from the settings instead of copied from the input, and the
            // headers are returned newest id first.
            var response = new EvaluationData()
            {
                Worker = worker,
                SumPoints = GetSumPointsSetting(),
                PrsnEvalutions = responseEvalutions.OrderByDescending(x => x.AnQId)
            };
            return response;
        }

        public void DeleteEvaluation(int qId)
        {
            // When no header has this id, nothing is deleted.
            var evalData = _thrPrsnjobEvalV2Manager.GetByQid(qId).FirstOrDefault();
            if (evalData is not null)
            {
                _thrPrsnjobEvalV2Manager.Delete(evalData);

                // Positions are found by the header's worker, period and job id, which is why the
                // header is read before anything is deleted.
                var positions = _thrPrsnjobEvalPosV2Manager.GetEvaluationByPrsnEval(evalData.acWorker, evalData.acPeriod, evalData.anjobID);
                _thrPrsnjobEvalPosV2Manager.Delete(positions);
            }
        }

        public EvaluationRequest GetDefaultEvaluationRequest(string worker)
        {
            // Defaults to the worker's latest job, or job id 0 with an empty name when the worker
            // has none, with empty dates and the current sum-points setting.
            var job = GetLastEmployeeJob(worker);
            var response = new EvaluationRequest()
            {
                Worker = worker,
                JobId = job?.Id ?? 0,
                JobName = job?.Job ?? string.Empty,
                DateFrom = string.Empty,
                DateTo = string.Empty,
                SumPoints = GetSumPointsSetting()
            };
            return response;
        }
    }
}
