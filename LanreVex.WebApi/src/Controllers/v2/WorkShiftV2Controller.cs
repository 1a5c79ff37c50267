/*
 * Provides create, read, update and delete for work shifts under api/v2/work-shifts as a thin
 * layer over IWorkShiftV2Service. Null service results are turned into 404 or 400, and other
 * results are wrapped in Ok. No action catches exceptions, so service failures propagate to the
 * ASP.NET Core pipeline.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApi.Security;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/work-shifts")]
    public class WorkShiftV2Controller : ControllerBase
    {
        private readonly IWorkShiftV2Service _workShiftService;

        public WorkShiftV2Controller(IWorkShiftV2Service workShiftService)
        {
            _workShiftService = workShiftService;
        }

        [HttpGet]
        public ActionResult<IEnumerable<SetWorkShift>> GetAll()
        {
            return Ok(_workShiftService.GetAll());
        }

        [HttpGet("{anQid}")]
        public ActionResult<SetWorkShift> GetById(int anQid)
        {
            var workShift = _workShiftService.GetById(anQid);
            // A null lookup by anQid is reported as 404 Not Found.
            if (workShift == null)
            {
                return NotFound();
            }
            return Ok(workShift);
        }

        [HttpPost]
        public ActionResult<SetWorkShift> Add([FromBody] SetWorkShift workShift)
        {
            var createdWorkShift = _workShiftService.Add(workShift);
            // The service signals a rejected create with null, which becomes 400 here; Update
            // follows the same rule.
            if (createdWorkShift == null)
            {
                return BadRequest();
            }
            return Ok(createdWorkShift);
        }

        [HttpPut]
        public ActionResult<SetWorkShift> Update([FromBody] SetWorkShift workShift)
        {
            var updatedWorkShift = _workShiftService.Update(workShift);
            if (updatedWorkShift == null)
            {
                return BadRequest();
            }
            return Ok(updatedWorkShift);
        }

        [HttpDelete("{anQid}")]
        public ActionResult Delete(int anQid)
        {
            // No result from Delete is examined, so the response is 200 whenever the call returns
            // without throwing.
            _workShiftService.Delete(anQid);
            return Ok();
        }

    }

}
