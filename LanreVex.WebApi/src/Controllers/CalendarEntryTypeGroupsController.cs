/*
 * Serves the calendar entry type groups under api/v1/calendar-entry-type-groups: it reads groups
 * and work entry type exceptions, deletes and saves both kinds of record, and reads and writes a
 * single parameter row. Each write follows the same order: the manager call stages the change, and
 * only then does _unitOfWork.Save persist it. Any exception in a write action is caught and
 * reported only as StatusResponse.NotOk, so a caller cannot tell a failed save from a refused one.
 * The parameter endpoints share the first row returned by _thrParam2Manager, and SetParams ends by
 * calling GetParams.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/" + "calendar-entry-type-groups")]
    public class CalendarEntryTypeGroupsController : PantheonController
    {
        /// <summary>
        /// The managers share this unit of work, and their changes reach storage only when an
        /// action calls Save on it after the manager call succeeds.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITHrCalendarEntryTypeGroupsManager _tHrCalendarEntryTypeGroupsManager;
        private readonly IThrParam2Manager _thrParam2Manager;
        private readonly ITHrSetWorkEntryTypeForExceptionManager _tHrSetWorkEntryTypeForExceptionManager;
        private readonly IMapper _mapper;

        public CalendarEntryTypeGroupsController(IUnitOfWork unitOfWork, ITHrCalendarEntryTypeGroupsManager tHrCalendarEntryTypeGroupsManager
            , IThrParam2Manager thrParam2Manager, ITHrSetWorkEntryTypeForExceptionManager tHrSetWorkEntryTypeForExceptionManager,
            IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _tHrCalendarEntryTypeGroupsManager = tHrCalendarEntryTypeGroupsManager;
            _thrParam2Manager = thrParam2Manager;
            _tHrSetWorkEntryTypeForExceptionManager = tHrSetWorkEntryTypeForExceptionManager;
            _mapper = mapper;
        }
        
        [HttpGet]
        public ActionResult<IEnumerable<CalendarEntryTypeGroup>> GetEntryTypeGroupModels(string group)
        {
            // The group value is passed to the manager unchanged, so any null or empty handling
            // happens there. AsQueryable lets the ToResponseModels extension run over the result
            // before it is turned into a list.
            return _tHrCalendarEntryTypeGroupsManager.GetEntryTypeGroups(group).AsQueryable().ToResponseModels().ToList();
        }

        [HttpGet("exceptions")]
        public ActionResult<IEnumerable<CalendarWorkEntryTypeException>> GetWorkEntryTypeExceptions()
        {
            var exceptions = _tHrSetWorkEntryTypeForExceptionManager.Get();
            // When the manager returns null, the action returns a null result rather than an empty
            // list. ProjectTo maps the queryable, so the mapping runs as part of the query.
            if (exceptions != null)
            {
                return _mapper.ProjectTo<CalendarWorkEntryTypeException>(exceptions).ToList();
            }            
            return null;
        }

        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {                
                // The manager's boolean decides the outcome: on false nothing is saved and NotOk
                // is returned, and an exception from either the delete or Save also ends in NotOk.
                if (_tHrCalendarEntryTypeGroupsManager.Delete(anQid))
                {
                    _unitOfWork.Save();
                    return StatusResponse.Ok();
                }

                return StatusResponse.NotOk();                
            }
            catch
            {
            }
            return StatusResponse.NotOk();
        }
        [HttpDelete("delete-work-entry-exception/{anQid}")]
        public ActionResult<StatusResponse> DeleteWorkEntryTypeException(int anQid)
        {
            try
            {                
                // Same flow as Delete, applied to the work entry type exception manager.
                if (_tHrSetWorkEntryTypeForExceptionManager.Delete(anQid))
                {
                    _unitOfWork.Save();
                    return StatusResponse.Ok();
                }

                return StatusResponse.NotOk();                
            }
            catch
            {
            }
            return StatusResponse.NotOk();
        }

        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody] CalendarEntryTypeGroup model)
        {
            try
            {
                // The current user's id from the claims is passed along with the model, so the
                // manager receives the user making the change.
                _tHrCalendarEntryTypeGroupsManager.Save(model, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (System.Exception)
            {
            }
            return StatusResponse.NotOk();
        }

        [HttpPost("save-work-entry-type-exception")]
        public ActionResult<StatusResponse> SaveWorkEntryTypeException([FromBody] CalendarWorkEntryTypeException model)
        {
            try
            {                
                var entity = _mapper.Map<WebApiDomain.Models.VHrSetWorkEntryTypeForException>(model);
                // A non-empty string from this check is treated as the reason the combination is
                // rejected. It is returned as the NotOk message before anything is saved.
                var exists = _tHrSetWorkEntryTypeForExceptionManager.CheckIfCombinationAlredyExists(entity);
                if (!string.IsNullOrEmpty(exists)) 
                {
                    return StatusResponse.NotOk(exists);
                }
                _tHrSetWorkEntryTypeForExceptionManager.Save(entity, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch
            {
            }
            return StatusResponse.NotOk();
        }

        [HttpGet("params")]
        public ActionResult<CalendarEntryTypeGroupParam> GetParams()
        {
            // Only the first parameter row is read. A missing begin date falls back to one year
            // before the current local time, so the response always carries a date.
            var record = _thrParam2Manager.Get().Select(p => new { p.AcHourWorkPlan, p.AdDateBeginHourWork }).FirstOrDefault();
            return new CalendarEntryTypeGroupParam
            {
                WorkPlan = record.AcHourWorkPlan,
                DateBegin = record.AdDateBeginHourWork ?? System.DateTime.Now.AddYears(-1)
            };
        }        

        [HttpPost("params")]
        public ActionResult<CalendarEntryTypeGroupParam> SetParams([FromBody] CalendarEntryTypeGroupParam param)
        {
            var record = _thrParam2Manager.Get().FirstOrDefault();
            // A null or empty plan keeps the stored plan. A null date, or DateTime.MinValue from
            // an unset field, keeps the stored date. A body with WorkPlan "" and DateBegin null
            // therefore changes nothing, but Save still runs.
            if (!string.IsNullOrEmpty(param.WorkPlan))
                record.AcHourWorkPlan = param.WorkPlan;

            if (param.DateBegin != null && param.DateBegin != System.DateTime.MinValue)
                record.AdDateBeginHourWork = (System.DateTime)param.DateBegin;

            _unitOfWork.Save();

            // Calling GetParams re-reads the row, so the response shows the stored values,
            // including the one-year default when no date has been set.
            return GetParams();
        }
    }
}
