/*
 * Serves an employee's education data. The current education comes from the person record and the
 * education history from a view. The service also edits and deletes history rows and saves the
 * person-level education fields. The remaining methods feed searchable pick lists; each one turns
 * rows from a lookup manager into key/value pairs whose value joins code and name with " | ".
 * History edits and deletions commit through the shared unit of work, while SaveEducationData
 * passes the mapped person entity to the person manager and reads it back.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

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
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public EmployeeEducationsService(ITHrSetSchoolClassManager tHRSetSchoolManager, ITHrSetProfEducManager tHRSetProfEducManager,
            ITHrSetKlasiusPManager tHRSetKlasiusPManager, ITHrSetKlasiusSRVManager tHRSetKlasiusSRVManager,
            IVHrPrsnEducManager vHRPrsnEducManager, ITHrPrsnEducManager tHRPrsnEducManager, IThrPrsnManager tHRPrsnManager,
            IVHrApprenticeTreineeYrManager vHrApprenticeTreineeYrManager, IVHrSetProfQualiLvlManager vHrSetProfQualiLvlManager,
            ITPaSysParamSysManager tPaSysParamSysManager, IMapper mapper, IUnitOfWork unitOfWork)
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
            // The current education is projected from the person query and only its first row is
            // used. It is null when the worker has no person row.
            var currentEducation = _mapper.ProjectTo<EmployeeEducation>(_tHRPrsnManager.GetByWorker(worker))?.FirstOrDefault();
            var educationsHistory = _mapper.ProjectTo<EmployeeEducation>(_vHRPrsnEducManager.GetEducationsByWorker(worker)).ToList();
            // The trainee-year name is not part of the projection, so it is looked up separately
            // when a year is set. An unknown year leaves the name null.
            if (currentEducation?.TreineeYr != null)
            {
                currentEducation.TreineeYrName = _vHrApprenticeTreineeYrManager.GetByTreineeYr((int)currentEducation.TreineeYr)?.AcName;
            }
            return new EmployeeEducationsData
            {
                CurrentEducation = currentEducation,
                EducationsHistory = educationsHistory
            };
        }

        public StatusResponse EditEducationsHistory(List<EmployeeEducation> educations)
        {
            // All rows are mapped to entities up front and each is passed to the manager's Update.
            // A single Save after the loop then commits them together.
            var persistEducations = _mapper.Map<List<THrPrsnEduc>>(educations);
            List<EmployeeEducation> managerResult = new List<EmployeeEducation>();
            foreach (var education in persistEducations)
            {
                // The response is built from what Update returns, mapped back to the contract
                // before Save runs.
                var updatedEducation = _mapper.Map<EmployeeEducation>(_tHRPrsnEducManager.Update(education));
                managerResult.Add(updatedEducation);
            }
            _unitOfWork.Save();
            return StatusResponse.Ok(managerResult);
        }

        public StatusResponse SaveEducationData(EmployeeEducation education, int userId)
        {
            // The user id travels in the mapping options' Items so that a mapping profile can read
            // it while building the entity. Nothing else in this method sets it.
            THrPrsn entity = _mapper.Map<THrPrsn>(education, opt =>
            {
                opt.Items["userId"] = userId;
            });
            _tHRPrsnManager.UpdateEducationData(entity);
            var result = _mapper.Map<EmployeeEducation>(_tHRPrsnManager.GetById(education.Worker)); // Return full data in case TreineeYr was changed
            return StatusResponse.Ok(result);
        }

        public void Delete(string worker, int educationId)
        {
            // The deletion is keyed by worker and education id together, and Save then commits it.
            _tHRPrsnEducManager.Delete(worker, educationId);
            _unitOfWork.Save();
        }

        public IEnumerable<Select2Response> GetEducationClasses(string searchTerm)
        {
            // Select is deferred, so the search runs only when the caller enumerates the result,
            // after this method has returned. The same applies to every pick-list method below.
            var data = _tHRSetSchoolManager.GetEducationClasses(searchTerm).Select(x => new Select2Response
            {
                Key = x.AcClassification,
                Value = $"{x.AcClassification} | {x.AcName}",
            }).AsEnumerable();
            return data;
        }

        public IEnumerable<Select2Response> GetEducationLevels(string searchTerm)
        {
            // The localization comes from the system parameter rows. SingleOrDefault throws if
            // there is more than one such row.
            var localization = Localization.Parse(_tPaSysParamSysManager.Get().Select(p => p.AcLocalization).SingleOrDefault());
            var data = _tHRSetProfEducManager.GetEducationLevels(searchTerm).Select(x => new Select2Response
            {
                Key = x.AcCode,
                Value = localization == Localization.Code.EST ? $"{x.AcCode} | {x.AcProfEducLvl} | {x.AcName}" : $"{x.AcCode} | {x.AcName}",
            }).AsEnumerable();
            return data;
        }

        public IEnumerable<Select2Response> GetEducationKlasiusP(string searchTerm)
        {
            // The key is the code alone. The value repeats the code before the name so the code
            // stays visible in the displayed text.
            var data = _tHRSetKlasiusPManager.GetEducationKlasiusP(searchTerm).Select(x => new Select2Response
            {
                Key = x.AcCodeP,
                Value = $"{x.AcCodeP} | {x.AcName}"
            }).AsEnumerable();
            return data;
        }

        public IEnumerable<Select2Response> GetEducationKlasiusSRV(string searchTerm)
        {
            var data = _tHRSetKlasiusSRVManager.GetEducationKlasiusSRV(searchTerm).Select(x => new Select2Response
            {
                Key = x.AcCodeSrv,
                Value = $"{x.AcCodeSrv} | {x.AcName}"
            }).AsEnumerable();
            return data;
        }

        public IEnumerable<Select2Response> GetEducationProfQualiLevels(string searchTerm)
        {
            var data = _vHrSetProfQualiLvlManager.GetEducationProfQualiLevels(searchTerm).Select(x => new Select2Response
            {
                Key = x.AcCode,
                Value = $"{x.AcCode} | {x.AcName}"
            }).AsEnumerable();
            return data;
        }

        public IEnumerable<Select2Response> GetApprenticeTreineeYrs(string searchTerm)
        {
            var data = _vHrApprenticeTreineeYrManager.GetApprenticeTreineeYrs(searchTerm).Select(x => new Select2Response
            {
                Key = x.AnTreineeYr.ToString(),
                Value = x.AcName
            }).AsEnumerable();
            return data;
        }

    }
}
