/*
 * Manages a worker's work-book entries and the lookup lists used to edit them, mapping between
 * EmployeeWorkExperience contracts and THrPrsnEmplRec entities with AutoMapper. Create, update and
 * bulk save follow one flow. They map the contract to an entity, add or update it through the
 * employment-record manager and may run length-of-service calculations. When AddJobPosition is
 * set, they also push the record's dates to the person, add a job row and possibly a tax
 * reduction, then call Save on the unit of work once. Records returned to callers are mapped back
 * and enriched by PopulateBeneLOS, using the increase list from GetBenefitedExperinecesInc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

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

        public WorkBookV2Service(ITHrSetBenLOSManager thrSetBenLOSManager,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ITHrPrsnEmplRecManager thrPrsnEmplRecManager,
            IThrPrsnManager thrPrsnManager,
            IThrPrsnJobManager thrPrsnJobManager,
            ITHrPrsnLTaxReductionManager thrPrsnLTaxReductionManager,
            ITHrEntranceCauseManager thrEntranceCauseManager,
            ITHrSetTermTypeManager thrSetTermTypeManager,
            IUnitOfWork unitOfWork, IMapper mapper)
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

        public bool DeleteWorkerExperience(string worker, int id)
        {
            // Only the first match for the worker and id is removed. The bool tells the caller
            // whether anything was found and deleted.
            var experience = _thrPrsnEmplRecManager.GetByWorkerAndId(worker, id).FirstOrDefault();

            if (experience != null)
            {
                _thrPrsnEmplRecManager.Remove(experience);
                _unitOfWork.Save();
                return true;
            }

            return false;
        }
        
        public EmployeeWorkExperience UpdateWorkerExperience(EmployeeWorkExperience experience)
        {
            // Begin and End are cut to midnight before mapping, so a time part sent by the client
            // never reaches the stored record or the LOS calculation. A null date stays null.
            experience.Begin = experience.Begin.HasValue ? experience.Begin.Value.Date : experience.Begin;
            experience.End = experience.End.HasValue ? experience.End.Value.Date : experience.End;
            
            // The stored row is only checked for existence. The update itself is built from the
            // mapped contract, so every mapped field comes from the incoming experience. Returns
            // null when no row matches the worker and id.
            var dbExperience = _thrPrsnEmplRecManager.GetByWorkerAndId(experience.Worker, experience.Id).FirstOrDefault();
            if (dbExperience != null)
            {
                var updated = _thrPrsnEmplRecManager.Update(_mapper.Map<THrPrsnEmplRec>(experience));
                if (!experience.SkipLosCalculation)
                {
                    _thrPrsnEmplRecManager.LOSCalculations(updated, experience.Worker);
                }
                
                if (experience.AddJobPosition)
                {
                    _thrPrsnManager.SetDatesFromWorkBook(updated.AcWorker, updated.AdBegin, updated.AdEnd);
                    AddJob(updated);
                    AddTaxReduction(updated, experience.AddTaxReduction);
                }
                // Save is called once, after the LOS, job and tax reduction calls above.
                _unitOfWork.Save();

                var mapped = _mapper.Map<EmployeeWorkExperience>(updated);
                // The result is remapped from the updated entity, then its benefit LOS fields are
                // filled from the current increase list.
                PopulateBeneLOS(mapped, GetBenefitedExperinecesInc());
                
                return mapped;
            }
            else
            {
                return null;
            }
        }

        public void SaveWorkerExperiences(List<EmployeeWorkExperience> experiences)
        {
            // Replaces the worker's whole set: stored records whose AnId is absent from the list
            // are removed first, then each item is updated or added. The worker comes from the
            // first item and is used for every lookup, so the list must belong to one worker. An
            // empty list throws from First.
            var worker = experiences.First()?.Worker;
            // Items with Id 0 are left out of the kept ids. If ids 5 and 0 are sent and ids 5 and
            // 7 are stored, only record 7 is removed.
            var anIds = experiences.Where(s => s.Id != 0).Select(a => a.Id).ToList();
            var missing = _thrPrsnEmplRecManager.GetAllByWorker(worker).Where(x => !anIds.Contains(x.AnId));
            if (missing.Any())
            {
                _thrPrsnEmplRecManager.Remove(missing);
                // The removal is saved before the loop, ahead of the per-item updates and adds.
                _unitOfWork.Save();
            }
            
            foreach (var experience in experiences)
            {
                // A row found under the first item's worker and this id is updated. Otherwise the
                // item is added as a new row.
                var dbExperience = _thrPrsnEmplRecManager.GetByWorkerAndId(worker, experience.Id).FirstOrDefault();
                THrPrsnEmplRec thrPrsnEmplRec;
                if (dbExperience != null)
                {
                    thrPrsnEmplRec = _thrPrsnEmplRecManager.Update(_mapper.Map<THrPrsnEmplRec>(experience));
                }
                else
                {
                    thrPrsnEmplRec = _thrPrsnEmplRecManager.Add(_mapper.Map<THrPrsnEmplRec>(experience));
                }
                if (!experience.SkipLosCalculation)
                {
                    _thrPrsnEmplRecManager.LOSCalculations(thrPrsnEmplRec, experience.Worker);
                }

                if (experience.AddJobPosition)
                {
                    _thrPrsnManager.SetDatesFromWorkBook(thrPrsnEmplRec.AcWorker, thrPrsnEmplRec.AdBegin, thrPrsnEmplRec.AdEnd);
                    AddJob(thrPrsnEmplRec);
                    AddTaxReduction(thrPrsnEmplRec, experience.AddTaxReduction);
                }
            }
            // One Save after the loop covers every add, update, job and tax reduction made for the
            // items.
            _unitOfWork.Save();
        }

        public IEnumerable<Select2Response> GetBenefitedExperinecesInc()
        {
            // Distinct increase values from the benefit LOS settings, together with the
            // localization from the system parameter row, are turned by WorkBookHelper into
            // key/value pairs. SingleOrDefault throws if the parameter query returns more than one
            // row.
            var incs = _thrSetBenLOSManager.Get().Select(x => x.AnIncrease).Distinct().ToList();
            var localization = Localization.Parse(_tpaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());
            
            return WorkBookHelper.GetBenefitedExperienceIncreasesFromLocalization(incs, localization);
        }
        
        public IEnumerable<EmployeeWorkExperience> GetWorkBookRecords(string worker)
        {
            // ProjectTo applies the mapping to the query before ToList runs it. The increase list
            // is loaded once and reused for every record.
            var experiences = _mapper.ProjectTo<EmployeeWorkExperience>(_thrPrsnEmplRecManager.GetAllByWorker(worker)).ToList();
            var incItems = GetBenefitedExperinecesInc();
            foreach (var experience in experiences)
            {
                PopulateBeneLOS(experience, incItems);
            }
            return experiences;
        }

        private void PopulateBeneLOS(EmployeeWorkExperience experience, IEnumerable<Select2Response> incItems)
        {
            // Records without a benefit increase key keep their BeneLOS fields untouched.
            if (string.IsNullOrEmpty(experience.BeneLOSInc))
            {
                return;
            }
            // The increase item whose Key equals BeneLOSInc gives the month count. If no item
            // matches or its Value is not an integer, 12 is used. For example, a Value of "6"
            // gives 6 months, and a missing key gives 12.
            var succes = int.TryParse(incItems.FirstOrDefault(x => x.Key == experience.BeneLOSInc)?.Value, out var months);
            experience.BeneLOSMonths = succes ? months : 12;
            // The calculation needs a LOS value, so without one only BeneLOSMonths is set.
            if (!string.IsNullOrEmpty(experience.LOS))
            {
                experience.BeneLOSCalculation = WorkBookHelper.GetBeneLOSCalculation(experience.LOS, experience.BeneLOSMonths);
            }
        }

        /// <summary>
        /// Computes length of service for an unsaved experience. Dates are cut to midnight as in
        /// UpdateWorkerExperience, the contract is mapped, and the manager's CalculateLOS result is
        /// returned with no Add or Save. A null input returns null.
        /// </summary>
        public LOSCalculation CalculateExperienceLOS(EmployeeWorkExperience experience)
        {
            if (experience == null)
                return null;

            experience.Begin = experience.Begin.HasValue ? experience.Begin.Value.Date : experience.Begin;
            experience.End = experience.End.HasValue ? experience.End.Value.Date : experience.End;
            
            var thrPrsnEmplRecByLosCalc = _mapper.Map<THrPrsnEmplRec>(experience);
            
            return _thrPrsnEmplRecManager.CalculateLOS(thrPrsnEmplRecByLosCalc, experience.Worker);
        }

        public EmployeeWorkExperience CreateWorkerExperience(EmployeeWorkExperience experience)
        {
            // Unlike update and bulk save, this method does not check SkipLosCalculation, so LOS
            // calculations run for every new record.
            var thrPrsnEmplRec = _thrPrsnEmplRecManager.Add(_mapper.Map<THrPrsnEmplRec>(experience));
            _thrPrsnEmplRecManager.LOSCalculations(thrPrsnEmplRec, experience.Worker);
            
            if (experience.AddJobPosition)
            {
                _thrPrsnManager.SetDatesFromWorkBook(thrPrsnEmplRec.AcWorker, thrPrsnEmplRec.AdBegin, thrPrsnEmplRec.AdEnd);
                AddJob(thrPrsnEmplRec);
                AddTaxReduction(thrPrsnEmplRec, experience.AddTaxReduction);
            }
            _unitOfWork.Save();
            var mapped = _mapper.Map<EmployeeWorkExperience>(thrPrsnEmplRec);
            PopulateBeneLOS(mapped, GetBenefitedExperinecesInc());
            return mapped;
        }

        private void AddJob(THrPrsnEmplRec thrPrsnEmplRec)
        {
            // Department and job are copied from the worker's last active job, or left empty when
            // there is none. The new job takes its begin and end dates from the work-book record.
            var personJob = _thrPrsnJobManager.GetPersonLastActiveJob(thrPrsnEmplRec.AcWorker);
            var thrPrsnJob = new THrPrsnJob
            {
                acWorker = thrPrsnEmplRec.AcWorker,
                acDept = personJob?.acDept ?? string.Empty,
                acJob = personJob?.acJob ?? string.Empty,
                acActive = "T",
                adDate = thrPrsnEmplRec.AdBegin,
                adDateEnd = thrPrsnEmplRec.AdEnd,
                acActualEducation = String.Empty,
                acOccup = String.Empty,
                acCostDrv = string.Empty,
                acLeader = string.Empty,
                acBeneLos = string.Empty,
                acBeneLOSInc = string.Empty,
                acEmploymentType = string.Empty,
                acOccupSKP = string.Empty,
                acInsertedFrom = "W"
            };

            // AddPersonJob is called without Save. Each caller saves afterwards.
            _thrPrsnJobManager.AddPersonJob(thrPrsnJob);
        }

        private void AddTaxReduction(THrPrsnEmplRec thrPrsnEmplRec, bool addTaxReduction)
        {
            if (addTaxReduction)
            {
                // When AdBegin is null, the tax reduction is dated with the current local time.
                var taxReduction = new THrPrsnLTaxReduction
                {
                    AcWorker = thrPrsnEmplRec.AcWorker,
                    AdDate = thrPrsnEmplRec.AdBegin ?? DateTime.Now,
                    AcTypeTaxReduction = "S",
                    AcNote = String.Empty,
                    AcIsSpecReduction = "T"
                };

                _thrPrsnLTaxReductionManager.Create(taxReduction);
            }
        }

        /// <summary>
        /// An empty search returns every cause. Otherwise AcName is matched as a case-insensitive
        /// substring through ToLower, and keys and values are trimmed.
        /// </summary>
        public IEnumerable<Select2Response> GetEntranceCauses(string search = "")
        {
            return _thrEntranceCauseManager.Get()
                .Where(x => string.IsNullOrEmpty(search) || x.AcName.ToLower().Contains(search.ToLower()))
                .Select(x => new Select2Response { Key = x.AcKey.Trim(), Value = x.AcName.Trim() }).ToList();
        }

        /// <summary>
        /// Cease causes use the trimmed name as both Key and Value, so the selected value is the
        /// name itself.
        /// </summary>
        public IEnumerable<Select2Response> GetCeaseCauses(string search = "")
        {
            return _thrSetTermTypeManager.Get()
                .Where(x => string.IsNullOrEmpty(search) || x.AcName.ToLower().Contains(search.ToLower()))
                .Select(x => new Select2Response { Key = x.AcName.Trim(), Value = x.AcName.Trim() }).ToList();
        }

        /// <summary>
        /// Filtered by name the same way. Increase and Qid pass through unchanged, and only Name is
        /// trimmed.
        /// </summary>
        public IEnumerable<BenefitedExperienceLookupItems> GetBenefitedExperineces(string search = "")
        {
            return _thrSetBenLOSManager.Get()
                .Where(x => string.IsNullOrEmpty(search) || x.AcName.ToLower().Contains(search.ToLower()))
                .Select(x => new BenefitedExperienceLookupItems
                {
                    BeneLos = x.AcBeneLos,
                    Name = x.AcName.Trim(),
                    Increase = x.AnIncrease,
                    Qid = x.AnQid
                }).ToList();
        }
    }
}
