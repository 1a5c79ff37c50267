/*
 * Handles subject-approval requests under api/v1/subject-approvals for authenticated callers. It
 * lists a subject's approvals with their set-approval text filled in, deletes and saves single
 * approvals, and reads set-approval definitions. Reads go straight through the two managers.
 * Writes call the manager first and then commit through the unit of work. Any exception during a
 * write becomes a NotOk status response rather than an HTTP error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using SELTATIX.Exports;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/v1/subject-approvals")]
    public class SubjectApprovalsController : ControllerBase
    {
        private readonly ITheSetSubjApprovalManager _theSetSubjApprovalManager;
        private readonly ITHeSetApprovalManager _theSetApprovalManager;
        private readonly IUnitOfWork _unitOfWork;

        public SubjectApprovalsController(
            IUnitOfWork unitOfWork,
            ITHeSetApprovalManager tHeSetApprovalManager, 
            ITheSetSubjApprovalManager theSetSubjApprovalManager)
        {
            _unitOfWork = unitOfWork;
            _theSetApprovalManager = tHeSetApprovalManager;
            _theSetSubjApprovalManager = theSetSubjApprovalManager;
        }

        /// <summary>
        /// No route template binds subjectId, so it comes from the query string.
        /// </summary>
        [HttpGet]
        public ActionResult<IEnumerable<SubjectSetApprovalModel>> GetSubjectApprovals(string subjectId)
        {
            // All set approvals are loaded once as id/type pairs and serve as a lookup for the
            // loop below.
            List<LookupItemResponse> setApprovals = _theSetApprovalManager.Get()
                .Select(q => new LookupItemResponse(q.AnQid, q.AcType)).ToList();

            List<SubjectSetApprovalModel> models = _theSetSubjApprovalManager.Get(subjectId)
                .ToResponseModels()
                .ToList();

            models.ForEach(delegate(SubjectSetApprovalModel approval)
            {
                // Each key is cast to int? and compared with SetApprovalId, so an approval with
                // SetApprovalId 3 takes the AcType of the set approval whose AnQid is 3; with no
                // match or a null id the text stays null.
                approval.SetApprovalText = setApprovals.FirstOrDefault(q => (int?)q.Key == approval.SetApprovalId)
                    ?.Name;
            });
            
            return models;
        }

        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {
                // The delete is only committed by the Save that follows; a throw from either step
                // falls through to NotOk.
                _theSetSubjApprovalManager.Delete(anQid);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch
            {
            }
            return StatusResponse.NotOk();
        }

        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody]SubjectSetApprovalModel model)
        {
            try
            {
                // The caller's id, read from the request's claims principal, is passed so the
                // manager can record who saved the approval.
                _theSetSubjApprovalManager.Save(model, User.Id());
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception e)
            {
            }
            return StatusResponse.NotOk();
        }

        [HttpGet("set-approvals/{setApprovalId}")]
        public ActionResult<SetApprovalModel?> SetApproval(int setApprovalId)
        {
            // An unknown id yields a null value, not NotFound.
            var model = _theSetApprovalManager.Get().FirstOrDefault(q => q.AnQid == setApprovalId)?.ToResponseModel();
            return model;
        }

        [HttpGet("set-approvals/lookup-items")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetSetApprovalLookupItems()
        {
            // This uses the same id/type projection as the lookup built in GetSubjectApprovals.
            return _theSetApprovalManager.Get()
                .Select(q => new LookupItemResponse(q.AnQid, q.AcType)).ToList();
        }
    }
}
