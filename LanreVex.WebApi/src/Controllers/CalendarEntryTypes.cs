/*
 * Exposes HTTP endpoints for calendar entry types, salary-type and entry-type lookups, and one
 * provision-signed-by setting. Read endpoints pass the request straight to the injected managers
 * and filter the results in memory, mostly by the active flag and an optional name search. Each
 * write endpoint first calls a manager and then commits through the shared unit of work. A write
 * that fails, or that the manager rejects, returns a not-ok status instead of an exception.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.WorkHours.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/calendar-entry-types")]
    public class CalendarEntryTypes : PantheonController
    {
        /// <summary>
        /// Shared with the managers' writes; every write endpoint calls its Save only after the
        /// manager call has finished without throwing.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITPASetCalendarEntryTypeManager _tPASetCalendarEntryTypeManager;
        private readonly IVHrSetSlryEtManager _vHrSetSlryEtManager;
        private readonly IVHrSetCalendarAbsenceManager _vHrSetCalendarAbsenceManager;
        private readonly IThrParam2Manager _thrParam2Manager;
        private readonly IThrParamManager _thrParamManager;

        public CalendarEntryTypes(
            IUnitOfWork unitOfWork, 
            ITPASetCalendarEntryTypeManager tPASetCalendarEntryTypeManager,
            IVHrSetSlryEtManager vHrSetSlryEtManager,
            IVHrSetCalendarAbsenceManager vHrSetCalendarAbsenceManager,
            IThrParam2Manager thrParam2Manager, IThrParamManager thrParamManager
            )
        {
            _unitOfWork = unitOfWork;
            _tPASetCalendarEntryTypeManager = tPASetCalendarEntryTypeManager;
            _vHrSetSlryEtManager = vHrSetSlryEtManager;
            _vHrSetCalendarAbsenceManager = vHrSetCalendarAbsenceManager;
            _thrParam2Manager = thrParam2Manager;
            _thrParamManager = thrParamManager;
        }

        [HttpGet]
        public ActionResult<IEnumerable<CalendarEntryType>> GetEntryTypeModels(string acSetOf)
        {
            // The manager returns the whole set for acSetOf. Filtering happens afterwards, so
            // entries with AcActive of null, "F" or lowercase "t" are all dropped.
            var all = _tPASetCalendarEntryTypeManager.GetEntryTypeModels(acSetOf);
            return all.Where(x => x.AcActive == "T").ToList();
        }

        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {
                // A false result from the manager returns not-ok before the commit, so nothing is
                // saved for that request.
                if (!_tPASetCalendarEntryTypeManager.Delete(anQid))
                    return StatusResponse.NotOk();
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch
            { }
            return StatusResponse.NotOk();
        }

        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody] CalendarEntryTypeSave model)
        {
            try
            {
                // The caller's id from the user claims is passed along with the model.
                _tPASetCalendarEntryTypeManager.Save(model, User.Id());
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception)
            { }
            return StatusResponse.NotOk();
        }

        [HttpPost("save-order")]
        public ActionResult<StatusResponse> SaveOrder([FromBody] CalendarEntryOrder model)
        {
            try
            {
                _tPASetCalendarEntryTypeManager.SaveOrder(model, User.Id());
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception)
            { }
            return StatusResponse.NotOk();
        }

        [HttpGet("provision-signed-by-data")]
        public ActionResult<ProvisionSignedByData> GetProvisionSignedByData()
        {
            var result = new ProvisionSignedByData();
            // Only the first row of each parameter source is used. If a source is empty,
            // FirstOrDefault leaves that property at its default value.
            result.LookupSB = _thrParam2Manager.Get().Select(p => p.AcLookupSB).FirstOrDefault();
            result.ProvisionSignedBy = _thrParamManager.Get().Select(p => p.acProvisionSignedBy).FirstOrDefault();
            return result;
        }

        [HttpGet("set-provision-signed-by")]
        public async Task<StatusResponse> SetProvisionSignedBy(string provisionSignedBy)
        {
            // The new value arrives as a GET query parameter. Null or empty input is rejected
            // before any data is read.
            if (string.IsNullOrEmpty(provisionSignedBy))
            {
                return StatusResponse.NotOk();
            }
            try
            {
                // Only the first parameter row is changed. If there is none, param is null, the
                // assignment throws, and the catch below turns that into not-ok.
                var param = _thrParamManager.Get().FirstOrDefault();
                param.acProvisionSignedBy = provisionSignedBy;
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception)
            { }

            return StatusResponse.NotOk();
        }

        [HttpGet("lookup-items")]
        [HttpGet("lookup-items/{acSetOf}")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetEntryTypes(string acSetOf)
        {
            // With the parameterless route, acSetOf is bound from the query string, or stays null
            // when it is absent.
            return _tPASetCalendarEntryTypeManager.GetLookups(acSetOf).ToList();
        }

        [HttpGet("salary-types/lookup-items")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetSalaryTypes()
        {
            return _vHrSetSlryEtManager.GetLookups().ToList();
        }

        [HttpGet("icon-types")]
        public ActionResult<IEnumerable<CalendarEntryType>> GetIconTypesLookupItems(string filterBy = "6", string searchTerm = "")
        {
            IEnumerable<CalendarEntryType> result;
            // filterBy picks the source. "0" reads absence types. "N", "U" and "L" pass the same
            // letter as both arguments to the grouped query. Anything else, such as the default
            // "6", goes to the plain query with that value.
            switch (filterBy)
            {
                case "0":
                    result = _vHrSetCalendarAbsenceManager.GetAbsenceTypeModels();
                    break;
                case "N":
                case "U":
                case "L":
                    result = _tPASetCalendarEntryTypeManager.GetEntryTypeModelsWithGroups(filterBy, filterBy);
                    break;
                default:
                    result = _tPASetCalendarEntryTypeManager.GetEntryTypeModels(filterBy);
                    break;
            }

            // Matching ignores case because both sides are lowered. For example, searchTerm "Sick"
            // keeps an active entry named "sick leave", and an empty term keeps every active
            // entry.
            return result.Where(s => s.AcActive == "T" && (string.IsNullOrEmpty(searchTerm) || s.Name.ToLower().Contains(searchTerm.ToLower()))).ToList();
        }
    }
}
