/*
 * Serves HTTP endpoints for an employee's work book: past employment records, length-of-service
 * figures, and lookup lists for entrance causes, cease causes and benefited experiences. Creating
 * or updating a record runs the manager's length-of-service calculations. When the client asks, it
 * also sets the person's dates from the record and adds a job entry copied from the last active
 * job, plus an optional tax reduction. Reading and the by-date calculation share one helper that
 * bundles all of the worker's records with length-of-service values for a reference date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/work-book")]
    public class WorkBookController : Controller
    {
        private readonly ITHrPrsnEmplRecManager _thrPrsnEmplRecManager;
        private readonly IMapper _mapper;
        private readonly ITHrEntranceCauseManager _thrEntranceCauseManager;
        private readonly ITHrSetTermTypeManager _thrSetTermTypeManager;
        private readonly ITHrSetBenLOSManager _thrSetBenLOSManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IThrPrsnJobManager _thrPrsnJobManager;
        private readonly ITHrPrsnLTaxReductionManager _thrPrsnLTaxReductionManager;
        private readonly IUnitOfWork _unitOfWork;

        public WorkBookController(IMapper mapper,
            ITHrPrsnEmplRecManager thrPrsnEmplRecManager,
            ITHrEntranceCauseManager thrEntranceCauseManager,
            ITHrSetTermTypeManager thrSetTermTypeManager,
            ITHrSetBenLOSManager thrSetBenLOSManager,
            IThrPrsnManager thrPrsnManager,
            IThrPrsnJobManager thrPrsnJobManager,
            ITHrPrsnLTaxReductionManager thrPrsnLTaxReductionManager,
            IUnitOfWork unitOfWork)
        {
            _mapper = mapper;
            _thrPrsnEmplRecManager = thrPrsnEmplRecManager;
            _thrEntranceCauseManager = thrEntranceCauseManager;
            _thrSetTermTypeManager = thrSetTermTypeManager;
            _thrSetBenLOSManager = thrSetBenLOSManager;
            _thrPrsnManager = thrPrsnManager;
            _thrPrsnJobManager = thrPrsnJobManager;
            _thrPrsnLTaxReductionManager = thrPrsnLTaxReductionManager;
            _unitOfWork = unitOfWork;
        }

        [HttpGet()]
        public ActionResult<EmployeeWorkBookData> GetWorkerExperiences([FromQuery] string worker)
        {
            // Uses the current server time as the reference date; CalculateWorkerLOSByDate lets
            // the caller choose that date.
            return GetEmployeeWorkBookData(worker, DateTime.Now);
        }

        [HttpPost()]
        public ActionResult<EmployeeWorkExperience> CreateWorkExperience([FromBody] EmployeeWorkExperience model)
        {
            // Add has to run first, because the calculations, the job entry and the read-back all
            // use the entity it returns.
            var thrPrsnEmplRec = _thrPrsnEmplRecManager.Add(_mapper.Map<THrPrsnEmplRec>(model));
            _thrPrsnEmplRecManager.LOSCalculations(thrPrsnEmplRec, model.Worker);
            // The job entry and tax reduction are considered only when AddJobPosition is set.
            // AddTaxReduction then checks its own flag, so a tax reduction is never added without
            // a job position.
            if (model.AddJobPosition)
            {
                _thrPrsnManager.SetDatesFromWorkBook(thrPrsnEmplRec.AcWorker, thrPrsnEmplRec.AdBegin, thrPrsnEmplRec.AdEnd);
                AddJob(thrPrsnEmplRec);
                AddTaxReduction(thrPrsnEmplRec, model.AddTaxReduction);
            }

            // The response is read back by worker and AnId and then projected, so it is null when
            // that lookup finds nothing.
            var result = _thrPrsnEmplRecManager.GetByWorkerAndId(thrPrsnEmplRec.AcWorker, thrPrsnEmplRec.AnId)
                .ProjectTo<EmployeeWorkExperience>(_mapper.ConfigurationProvider).FirstOrDefault();

            return result;
        }

        [HttpPut()]
        public ActionResult<StatusResponse> SaveWorkBookData([FromBody] List<EmployeeWorkExperience> model)
        {
            try
            {
                if (model != null)
                {
                    foreach (var workExperience in model)
                    {
                        // Each item is mapped to a new entity and passed to Update, and the entity
                        // that Update returns is the one the calculations and job steps use.
                        var thrPrsnEmplRec = _thrPrsnEmplRecManager.Update(_mapper.Map<THrPrsnEmplRec>(workExperience));
                        // If Update returns null, the null-conditional passes a null worker here.
                        // An exception anywhere in the loop ends it and the action returns NotOk.
                        _thrPrsnEmplRecManager.LOSCalculations(thrPrsnEmplRec, thrPrsnEmplRec?.AcWorker);
                        if (workExperience.AddJobPosition)
                        {
                            _thrPrsnManager.SetDatesFromWorkBook(thrPrsnEmplRec.AcWorker, thrPrsnEmplRec.AdBegin, thrPrsnEmplRec.AdEnd);
                            AddJob(thrPrsnEmplRec);
                            AddTaxReduction(thrPrsnEmplRec, workExperience.AddTaxReduction);
                        }
                    }
                }

                // A null list skips all work and still returns Ok.
                return StatusResponse.Ok();
            }
            catch (Exception)
            {
                return StatusResponse.NotOk();
            }
        }

        [HttpDelete("{worker}/{id}")]
        public ActionResult<StatusResponse> DeleteWorkExperience(string worker, int id)
        {
            // There is no try block here, so an exception from Delete propagates instead of
            // becoming NotOk; only a false result gives NotOk.
            var isDeleted = _thrPrsnEmplRecManager.Delete(worker, id);

            if (!isDeleted)
            {
                return StatusResponse.NotOk();
            }

            return StatusResponse.Ok();
        }

        [HttpGet("calculate-LOS-by-date")]
        public ActionResult<EmployeeWorkBookData> CalculateWorkerLOSByDate([FromQuery] LOSChartCalculation data)
        {
            return GetEmployeeWorkBookData(data.Worker, data.Date);
        }

        [HttpGet("entrance-causes")]
        public IEnumerable<Select2Response> GetEntranceCauses()
        {
            // Key is the trimmed AcKey, unlike the cease causes below, where the trimmed name
            // serves as both key and value.
            var entranceCauses = _thrEntranceCauseManager.Get()
                .Select(x => new Select2Response
                {
                    Key = x.AcKey.Trim(),
                    Value = x.AcName.Trim()
                })
                .ToList();

            return entranceCauses;
        }

        [HttpGet("cease-causes")]
        public IEnumerable<Select2Response> GetCeaseCauses()
        {
            var ceaseCauses = _thrSetTermTypeManager.Get()
                .Select(x => new Select2Response
                {
                    Key = x.AcName.Trim(),
                    Value = x.AcName.Trim()
                }).ToList();

            return ceaseCauses;
        }
        
        [HttpGet("benefited-experiences")]
        public IEnumerable<BenefitedExperienceLookupItems> GetBenefitedExperineces()
        {
            var benefitedExperineces = _thrSetBenLOSManager.Get()
                .Select(x => new BenefitedExperienceLookupItems
                {
                    BeneLos = x.AcBeneLos,
                    Name = x.AcName.Trim(),
                    Increase = x.AnIncrease,
                    Qid = x.AnQid
                }).ToList();

            return benefitedExperineces;
        }

        private EmployeeWorkBookData GetEmployeeWorkBookData(string worker, DateTime date)
        {
            // All of the worker's records are listed regardless of date; only the
            // length-of-service info depends on the reference date.
            var employeeWorkExperiences = _thrPrsnEmplRecManager.GetAllByWorker(worker)
                    .ProjectTo<EmployeeWorkExperience>(_mapper.ConfigurationProvider).ToList();

            var lengthOfServiceInfo = _thrPrsnEmplRecManager.GetLengthOfServiceInfo(worker, date);

            var result = new EmployeeWorkBookData
            {
                EmployeeWorkExperiences = employeeWorkExperiences,
                SVDD = lengthOfServiceInfo?.SVDD,
                ZVVP = lengthOfServiceInfo?.ZVVP
            };
            return result;
        }

        private void AddJob(THrPrsnEmplRec thrPrsnEmplRec)
        {
            // Department and job are copied from the worker's last active job. If there is none,
            // both become empty strings, so the new entry still covers the record's AdBegin to
            // AdEnd with a blank department and job.
            var lastActiveJob = _thrPrsnJobManager.GetPersonLastActiveJob(thrPrsnEmplRec.AcWorker);

            // acActive is set to "T" and acInsertedFrom to "W", and the remaining text fields are
            // filled with empty strings rather than null.
            var thrPrsnJob = new THrPrsnJob
            {
                acWorker = thrPrsnEmplRec.AcWorker,
                acDept = lastActiveJob?.acDept ?? string.Empty,
                acJob = lastActiveJob?.acJob ?? string.Empty,
                acActive = "T",
                adDate = thrPrsnEmplRec.AdBegin,
                adDateEnd = thrPrsnEmplRec.AdEnd,
                acActualEducation = string.Empty,
                acOccup = string.Empty,
                acCostDrv = string.Empty,
                acLeader = string.Empty,
                acInsertedFrom = "W"
            };
            _thrPrsnJobManager.AddPersonJob(thrPrsnJob);
        }

        private void AddTaxReduction(THrPrsnEmplRec thrPrsnEmplRec, bool addTaxReduction)
        {
            // Nothing happens when the flag is false.
            if (addTaxReduction)
            {
                // The reduction date is the record's AdBegin, or the current time when AdBegin is
                // null. The type is "S" and the special-reduction flag is "T".
                var thrPrsnLTaxReduction = new THrPrsnLTaxReduction()
                {
                    AcWorker = thrPrsnEmplRec.AcWorker,
                    AdDate = thrPrsnEmplRec.AdBegin ?? System.DateTime.Now,
                    AcTypeTaxReduction = "S",
                    AcNote = string.Empty,
                    AcIsSpecReduction = "T"
                };
                _thrPrsnLTaxReductionManager.Create(thrPrsnLTaxReduction);
                // Unlike AddJob, this helper saves the unit of work itself, right after creating
                // the reduction.
                _unitOfWork.Save();
            }
        }
    }
}
