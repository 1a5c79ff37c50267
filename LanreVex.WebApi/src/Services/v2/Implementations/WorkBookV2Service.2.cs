/*
 * Maintains an employee's work book records (THrPrsnEmplRec) and serves lookup lists for the work
 * book form. Every write maps the contract to an entity, calls Add or Update, then runs
 * LOSCalculations. When AddJobPosition is set, it also updates the person's dates, adds a job row
 * and optionally a tax reduction, and a unit-of-work Save at the end commits everything. The
 * lookup methods filter reference tables by a case-insensitive substring of the name and return
 * trimmed key/value items.
 */
using AutoMapper;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class WorkBookV2Service : IWorkBookV2Service
    {
        private readonly ITHrSetBenLOSManager _thrSetBenLOSManager;
        private readonly ITPaSysParamSysManager _tpaSysParamSysManager;
        private readonly ITHrPrsnEmplRecManager _thrPrsnEmplRecManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IThrPrsnJobManager _thrPrsnJobManager;
        private readonly ITHrPrsnLTaxReductionManager _thrPrsnLTaxReductionManager;
        private readonly ITHrEntranceCauseManager _thrEntranceCauseManager;
        private readonly ITHrSetTermTypeManager _thrSetTermTypeManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public WorkBookV2Service(ITHrSetBenLOSManager thrSetBenLOSManager, ITPaSysParamSysManager tPaSysParamSysManager, ITHrPrsnEmplRecManager thrPrsnEmplRecManager, IThrPrsnManager thrPrsnManager, IThrPrsnJobManager thrPrsnJobManager, ITHrPrsnLTaxReductionManager thrPrsnLTaxReductionManager, ITHrEntranceCauseManager thrEntranceCauseManager, ITHrSetTermTypeManager thrSetTermTypeManager, IUnitOfWork unitOfWork, IMapper mapper)
        {
            _thrSetBenLOSManager = thrSetBenLOSManager;
            _tpaSysParamSysManager = tPaSysParamSysManager;
            _thrPrsnEmplRecManager = thrPrsnEmplRecManager;
            _thrPrsnManager = thrPrsnManager;
            _thrPrsnJobManager = thrPrsnJobManager;
            _thrPrsnLTaxReductionManager = thrPrsnLTaxReductionManager;
            _thrEntranceCauseManager = thrEntranceCauseManager;
            _thrSetTermTypeManager = thrSetTermTypeManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// The record is found by worker and id together. The method returns true after removing
        /// and saving, and false without saving when nothing matches.
        /// </summary>
        public bool DeleteWorkerExperience(string worker, int id)
        {
            var result = _thrPrsnEmplRecManager.GetByWorkerAndId(worker, id).FirstOrDefault();

            if (result != null)
            {
                _thrPrsnEmplRecManager.Remove(result);
                _unitOfWork.Save();

                return true;
            }

            return false;
        }

        public EmployeeWorkExperience UpdateWorkerExperience(EmployeeWorkExperience experience)
        {
            // The time part is dropped so only the day is stored. For example, a Begin with a
            // 14:30 time becomes midnight of the same day, and null stays null.
            experience.Begin = experience.Begin.HasValue ? experience.Begin.Value.Date : experience.Begin;
            experience.End = experience.End.HasValue ? experience.End.Value.Date : experience.End;

            // The fetched record only proves the record exists. The update is applied through a
            // freshly mapped entity, so fields missing from the contract are taken from the
            // mapping, not from the stored row.
            var result = _thrPrsnEmplRecManager.GetByWorkerAndId(experience.Worker, experience.Id).FirstOrDefault();

            if (result != null)
            {
                var mapResult = _thrPrsnEmplRecManager.Update(_mapper.Map<THrPrsnEmplRec>(experience));

                // LOSCalculations runs on the updated entity before Save, so its changes are
                // committed in the same Save.
                _thrPrsnEmplRecManager.LOSCalculations(mapResult, experience.Worker);

                // The order is fixed: person dates from the record's begin and end, then the job
                // row, then the tax reduction. The tax reduction is still governed by its own
                // AddTaxReduction flag.
                if (experience.AddJobPosition)
                {
                    _thrPrsnManager.SetDatesFromWorkBook(mapResult.AcWorker, mapResult.AdBegin, mapResult.AdEnd);

                    AddJob(mapResult);

                    AddTaxReduction(mapResult, experience.AddTaxReduction);
                }

                // The same single Save commits the record, the LOS results, the person dates, the
                // job and the tax reduction. A missing record returns null instead.
                _unitOfWork.Save();

                return _mapper.Map<EmployeeWorkExperience>(mapResult);
            }

            return null;
        }

        /// <summary>
        /// Synchronizes the stored records of one worker with the given list. The worker comes from
        /// the first item, and an empty list makes First throw.
        /// </summary>
        public void SaveWorkerExperiences(List<EmployeeWorkExperience> experiences)
        {
            string worker = experiences.First()?.Worker;
            List<int> anIds = experiences.Where(s => s.Id != 0).Select(a => a.Id).ToList();

            // Stored records whose AnId is not in the list are removed. Example: incoming ids 3, 0
            // and 8 against stored ids 3, 5 and 8 removes only 5.
            var res = _thrPrsnEmplRecManager.GetAllByWorker(worker).Where(x => !anIds.Contains(x.AnId));

            // Removals are committed by their own Save before any add or update runs.
            if (res.Any())
            {
                _thrPrsnEmplRecManager.Remove(res);

                _unitOfWork.Save();
            }

            foreach (var experience in experiences)
            {
                // Items with a stored match for worker and id are updated, and all others are
                // added. Each item then goes through the same LOS, job and tax steps as a single
                // create or update.
                var dbResult = _thrPrsnEmplRecManager.GetByWorkerAndId(worker, experience.Id).FirstOrDefault();

                THrPrsnEmplRec mapResult;

                if (dbResult != null)
                {
                    mapResult = _thrPrsnEmplRecManager.Update(_mapper.Map<THrPrsnEmplRec>(experience));
                }
                else
                {
                    mapResult = _thrPrsnEmplRecManager.Add(_mapper.Map<THrPrsnEmplRec>(experience));
                }

                _thrPrsnEmplRecManager.LOSCalculations(mapResult, worker);

                if (experience.AddJobPosition)
                {
                    _thrPrsnManager.SetDatesFromWorkBook(mapResult.AcWorker, mapResult.AdBegin, mapResult.AdEnd);

                    AddJob(mapResult);

                    AddTaxReduction(mapResult, experience.AddTaxReduction);
                }
            }

            // This second Save commits all adds, updates, job rows and tax reductions from the
            // loop at once.
            _unitOfWork.Save();
        }

        /// <summary>
        /// Distinct AnIncrease values from the benefit table are combined with the localization
        /// code from the system parameters. SingleOrDefault throws if there is more than one
        /// parameter row.
        /// </summary>
        public IEnumerable<Select2Response> GetBenefitedExperinecesInc()
        {
            List<int> benefLos = _thrSetBenLOSManager.Get().Select(x => x.AnIncrease).Distinct().ToList();

            Localization.Code localization = Localization.Parse(_tpaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());

            List<Select2Response> benefitedIncreases = WorkBookHelper.GetBenefitedExperienceIncreasesFromLocalization(benefLos, localization);

            return benefitedIncreases;
        }

        /// <summary>
        /// Create follows the update path without the existence check or the date trimming.
        /// </summary>
        public EmployeeWorkExperience CreateWorkerExperience(EmployeeWorkExperience experience)
        {
            var result = _thrPrsnEmplRecManager.Add(_mapper.Map<THrPrsnEmplRec>(experience));

            _thrPrsnEmplRecManager.LOSCalculations(result, experience.Worker);

            if (experience.AddJobPosition)
            {
                _thrPrsnManager.SetDatesFromWorkBook(result.AcWorker, result.AdBegin, result.AdEnd);

                AddJob(result);

                AddTaxReduction(result, experience.AddTaxReduction);
            }

            _unitOfWork.Save();

            return _mapper.Map<EmployeeWorkExperience>(result);
        }

        /// <summary>
        /// The department and job are copied from the worker's last active job, falling back to
        /// empty strings when there is none. The job period takes the experience's begin and end
        /// dates, and the remaining text fields are set empty.
        /// </summary>
        private void AddJob(THrPrsnEmplRec thrPrsnEmplRec)
        {
            var prsnActiveJob = _thrPrsnJobManager.GetPersonLastActiveJob(thrPrsnEmplRec.AcWorker);

            var thrPrsnjobDto = new THrPrsnJob
            {
                acWorker = thrPrsnEmplRec.AcWorker,
                acDept = prsnActiveJob?.acDept ?? string.Empty,
                acJob = prsnActiveJob?.acJob ?? string.Empty,
                acActive = "T",
                adDate = thrPrsnEmplRec.AdBegin,
                adDateEnd = thrPrsnEmplRec.AdEnd,
                acActualEducation = string.Empty,
                acOccup = string.Empty,
                acCostDrv = string.Empty,
                acLeader = string.Empty,
                acBeneLos = string.Empty,
                acEmploymentType = string.Empty,
                acOccupSKP = string.Empty,
                acInsertedFrom = "W"
            };

            _thrPrsnJobManager.AddPersonJob(thrPrsnjobDto);
        }

        /// <summary>
        /// Nothing is created unless the flag is set. The date falls back to the current local time
        /// when AdBegin is null.
        /// </summary>
        private void AddTaxReduction(THrPrsnEmplRec thrPrsnEmplRec, bool addTaxReduction)
        {
            if (addTaxReduction)
            {
                THrPrsnLTaxReduction model = new()
                {
                    AcWorker = thrPrsnEmplRec.AcWorker,
                    AdDate = thrPrsnEmplRec.AdBegin ?? DateTime.Now,
                    AcTypeTaxReduction = "S",
                    AcNote = string.Empty,
                    AcIsSpecReduction = "T",
                };

                _thrPrsnLTaxReductionManager.Create(model);
            }
        }

        /// <summary>
        /// A null or empty search returns every cause. Otherwise, both sides are lowercased so the
        /// match ignores case. Key and value are trimmed.
        /// </summary>
        public IEnumerable<Select2Response> GetEntranceCauses(string search = "")
        {
            var res = _thrEntranceCauseManager.Get().Where(x => string.IsNullOrEmpty(search) || x.AcName.ToLower().Contains(search.ToLower())).Select(x => new Select2Response()
            {
                Key = x.AcKey.Trim(),
                Value = x.AcName.Trim()
            }).ToList();

            return res;
        }

        /// <summary>
        /// The trimmed name serves as both key and value here, unlike entrance causes, which use
        /// AcKey.
        /// </summary>
        public IEnumerable<Select2Response> GetCeaseCauses(string search = "")
        {
            var res = _thrSetTermTypeManager.Get().Where(x => string.IsNullOrEmpty(search) || x.AcName.ToLower().Contains(search.ToLower())).Select(x => new Select2Response()
            {
                Key = x.AcName.Trim(),
                Value = x.AcName.Trim()
            }).ToList();

            return res;
        }

        /// <summary>
        /// The same name filter applies. Only the name is trimmed, while BeneLos, the increase and
        /// the qid are returned as stored.
        /// </summary>
        public IEnumerable<BenefitedExperienceLookupItems> GetBenefitedExperineces(string search = "")
        {
            var res = _thrSetBenLOSManager.Get().Where(x => string.IsNullOrEmpty(search) || x.AcName.ToLower().Contains(search.ToLower())).Select(x => new BenefitedExperienceLookupItems()
            {
                BeneLos = x.AcBeneLos,
                Name = x.AcName.Trim(),
                Increase = x.AnIncrease,
                Qid = x.AnQid
            }).ToList();

            return res;
        }
    }
}
