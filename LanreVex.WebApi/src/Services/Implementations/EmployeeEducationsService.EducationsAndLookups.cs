/*
 * Serves one employee's education record and the search lookups that feed its selection inputs.
 * GetEducationsByWorker joins the current education from the person record with the history rows
 * from a view, then resolves the trainee-year name. EditEducationsHistory and Delete change
 * history rows through the education manager and then commit through the unit of work.
 * SaveEducationData writes the education fields onto the person record and reads them back. Each
 * lookup method turns matching rows into Select2Response key/value pairs, with the value mostly
 * shown as "code | name".
 */
using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Models;
using SELTATIX.Contracts.Enums;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Implementations
{
    public class EmployeeEducationsService : IEmployeeEducationsService
    {

        private readonly ITHrSetSchoolClassManager _tHRSetSchoolManager;
        private readonly ITHrSetProfEducManager _tHRSetProfEducManager;
        private readonly ITHrSetKlasiusPManager _tHRSetKlasiusPManager;
        private readonly ITHrSetKlasiusSRVManager _tHRSetKlasiusSRVManager;

        private readonly IVHrPrsnEducManager _vHRPrsnEducManager;
        private readonly ITHrPrsnEducManager _tHRPrsnEducManager;
        private readonly IThrPrsnManager _tHRPrsnManager;
        private readonly IVHrApprenticeTreineeYrManager _vHrApprenticeTreineeYrManager;
        private readonly IVHrSetProfQualiLvlManager _vHrSetProfQualiLvlManager;

        /// <summary>
        /// Used only to read the localization setting, which decides the label format in
        /// GetEducationLevels.
        /// </summary>
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;

        private readonly IMapper _mapper;
        /// <summary>
        /// Commits pending changes; EditEducationsHistory and Delete call Save only after all their
        /// manager calls are done.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public EmployeeEducationsService(ITHrSetSchoolClassManager tHRSetSchoolManager,
                                         ITHrSetProfEducManager tHRSetProfEducManager,
                                         ITHrSetKlasiusPManager tHRSetKlasiusPManager,
                                         ITHrSetKlasiusSRVManager tHRSetKlasiusSRVManager,
                                         IVHrPrsnEducManager vHRPrsnEducManager,
                                         ITHrPrsnEducManager tHRPrsnEducManager,
                                         IThrPrsnManager tHRPrsnManager,
                                         IVHrApprenticeTreineeYrManager vHrApprenticeTreineeYrManager,
                                         IVHrSetProfQualiLvlManager vHrSetProfQualiLvlManager,
                                         ITPaSysParamSysManager tPaSysParamSysManager,
                                         IMapper mapper,
                                         IUnitOfWork unitOfWork)
        {
            _tHRSetSchoolManager = tHRSetSchoolManager;
            _tHRSetProfEducManager = tHRSetProfEducManager;
            _tHRSetKlasiusPManager = tHRSetKlasiusPManager;
            _tHRSetKlasiusSRVManager = tHRSetKlasiusSRVManager;
            _vHRPrsnEducManager = vHRPrsnEducManager;
            _tHRPrsnEducManager = tHRPrsnEducManager;
            _tHRPrsnManager = tHRPrsnManager;
            _vHrApprenticeTreineeYrManager = vHrApprenticeTreineeYrManager;
            _vHrSetProfQualiLvlManager = vHrSetProfQualiLvlManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        public EmployeeEducationsData GetEducationsByWorker(string worker)
        {
            // The person query is projected to the contract type and only its first row is kept,
            // so currentEducation is null when the worker has no person row.
            var currentEducation = _mapper.ProjectTo<EmployeeEducation>(_tHRPrsnManager.GetByWorker(worker))?.FirstOrDefault();

            // ToList runs the history query here, so the returned object holds loaded rows rather
            // than a deferred query.
            var history = _mapper.ProjectTo<EmployeeEducation>(_vHRPrsnEducManager.GetEducationsByWorker(worker)).ToList();

            // The null-conditional guards both a missing person row and an unset trainee year; in
            // either case TreineeYrName is left as it is.
            if (currentEducation?.TreineeYr != null)
            {
                // The nullable year is cast to int for the lookup, the same numeric key that
                // GetApprenticeTreineeYrs exposes as a string; an unknown year leaves the name
                // null.
                currentEducation.TreineeYrName = _vHrApprenticeTreineeYrManager.GetByTreineeYr((int) currentEducation.TreineeYr)?.AcName;
            }

            var data = new EmployeeEducationsData
            {
                CurrentEducation = currentEducation,
                EducationsHistory = history
            };

            return data;
        }

        public StatusResponse EditEducationsHistory(List<EmployeeEducation> educations)
        {
            // Each incoming education is mapped to a history entity, and the list keeps the input
            // order.
            var items = _mapper.Map<List<THrPrsnEduc>>(educations);

            var result = new List<EmployeeEducation>();

            // Each row is updated on its own and the value returned by the manager is mapped back,
            // so the result reflects what Update returned rather than the request.
            foreach (var item in items)
            {
                var res = _mapper.Map<EmployeeEducation>(_tHRPrsnEducManager.Update(item));
                result.Add(res);
            }

            // One Save after the loop commits all updates together; an empty input list still
            // saves and returns an empty result.
            _unitOfWork.Save();

            return StatusResponse.Ok(result);
        }

        public StatusResponse SaveEducationData(EmployeeEducation education, int userId)
        {
            // The user id goes in through the mapping options' Items, so the mapping configuration
            // can read it while building the person entity.
            var item = _mapper.Map<THrPrsn>(education, options => options.Items["userId"] = userId);
            _tHRPrsnManager.UpdateEducationData(item);

            // The person row is read again by worker after the update, and that projected row is
            // returned; it is null if no row matches.
            var updatedEducation = _mapper.ProjectTo<EmployeeEducation>(_tHRPrsnManager.GetById(education.Worker)).FirstOrDefault();

            return StatusResponse.Ok(updatedEducation);
        }

        public void Delete(string worker, int educationId)
        {
            // Save runs and the method returns normally whether or not a row was removed.
            _tHRPrsnEducManager.Delete(worker, educationId);
            _unitOfWork.Save();
        }

        public IEnumerable<Select2Response> GetEducationClasses(string searchTerm)
        {
            // Nothing is materialized here; AsEnumerable keeps the query deferred, so the manager
            // query and the label formatting run when the caller enumerates the result.
            var items = _tHRSetSchoolManager.GetEducationClasses(searchTerm)
                                            .Select(x => new Select2Response
                                            {
                                                Key = x.AcClassification,
                                                Value = $"{x.AcClassification} | {x.AcName}"
                                            })
                                            .AsEnumerable();

            return items;
        }

        public IEnumerable<Select2Response> GetEducationLevels(string searchTerm)
        {
            // The localization comes from the system parameters; SingleOrDefault throws if more
            // than one parameter row exists.
            var localization = Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());
            // With EE localization a label has three parts, so code A1, level L2 and name N give
            // "A1 | L2 | N"; any other localization gives "A1 | N".
            var items = _tHRSetProfEducManager.GetEducationLevels(searchTerm)
                                              .Select(x => new Select2Response
                                              {
                                                  Key = x.AcCode,
                                                  Value = localization == Localization.Code.EE ? $"{x.AcCode} | {x.AcProfEducLvl} | {x.AcName}" : $"{x.AcCode} | {x.AcName}"
                                              })
                                              .AsEnumerable();

            return items;
        }

        public IEnumerable<Select2Response> GetEducationKlasiusP(string searchTerm)
        {
            var items = _tHRSetKlasiusPManager.GetEducationKlasiusP(searchTerm)
                                              .Select(x => new Select2Response
                                              {
                                                  Key = x.AcCodeP,
                                                  Value = $"{x.AcCodeP} | {x.AcName}"
                                              })
                                              .AsEnumerable();

            return items;
        }

        public IEnumerable<Select2Response> GetEducationKlasiusSRV(string searchTerm)
        {
            var items = _tHRSetKlasiusSRVManager.GetEducationKlasiusSRV(searchTerm)
                                                .Select(x => new Select2Response
                                                {
                                                    Key = x.AcCodeSrv,
                                                    Value = $"{x.AcCodeSrv} | {x.AcName}"
                                                })
                                                .AsEnumerable();

            return items;
        }

        public IEnumerable<Select2Response> GetEducationProfQualiLevels(string searchTerm)
        {
            var items = _vHrSetProfQualiLvlManager.GetEducationProfQualiLevels(searchTerm)
                                                  .Select(x => new Select2Response
                                                  {
                                                      Key = x.AcCode,
                                                      Value = $"{x.AcCode} | {x.AcName}"
                                                  })
                                                  .AsEnumerable();

            return items;
        }

        public IEnumerable<Select2Response> GetApprenticeTreineeYrs(string searchTerm)
        {
            // Unlike the other lookups, the key is the numeric year as a string and the value is
            // the name alone, with no code prefix.
            var items = _vHrApprenticeTreineeYrManager.GetApprenticeTreineeYrs(searchTerm)
                                                      .Select(x => new Select2Response
                                                      {
                                                          Key = x.AnTreineeYr.ToString(),
                                                          Value = x.AcName
                                                      })
                                                      .AsEnumerable();

            return items;
        }
    }
}
