/*
 * Serves authorized HTTP endpoints under api/v2/ecommerce-params for reading, saving and deleting
 * e-commerce exchange parameters, per-subject exchange settings and several lookup lists. Each
 * action hands its work to the injected exchange manager. Writes then call the unit of work's
 * Save, so the manager's changes are committed only after the manager call returns. The
 * direction-specific and exchange routes adjust the incoming model and reuse Save or Delete, so
 * duplicate checks and error handling live in one place. Write failures are caught and returned as
 * a not-ok status carrying the innermost exception message instead of an HTTP error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.v2
{
    [Authorize]
    [ApiController]
    [Route("api/v2/ecommerce-params")]
    public class ECommerceParamV2Controller : ControllerBase
    {
        [HttpGet]
        public ActionResult<IEnumerable<ECommerceParam>> GetList(string subjectId)
        {
            // Unlike the incoming and outgoing routes, no direction code is passed here.
            return _tPaSetEExchangeManager.Get(subjectId).ToList();
        }

        [HttpGet("incoming")]
        public ActionResult<IEnumerable<ECommerceParam>> GetIncoming([FromQuery] string subject)
        {
            // "I" selects incoming entries; GetOutgoing passes "O" the same way.
            return _tPaSetEExchangeManager.Get(subject, "I").ToList();
        }

        [HttpGet("outgoing")]
        public ActionResult<IEnumerable<ECommerceParam>> GetOutgoing([FromQuery] string subject)
        {
            return _tPaSetEExchangeManager.Get(subject, "O").ToList();
        }

        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody] ECommerceParam model)
        {
            // An AnQid of zero marks a new record, so only inserts look for an existing entry with
            // the same subject, document type and mailbox; updates skip this check.
            if (model.AnQid == 0)
            {
                var alreadyExists = _tPaSetEExchangeManager.Get(model.SubjectId, model.DocType, model.MailboxQid);
                // The not-ok response carries the existing entry's document type as its message.
                if (alreadyExists != null)
                    return StatusResponse.NotOk(alreadyExists.DocType);
            }

            // Posting uniqueness is checked only when EPosting is non-blank; the lookup uses the
            // subject and the model's AnQid, and any match returns the fixed key
            // DuplicatePostingDocumentType.
            if (!string.IsNullOrWhiteSpace(model.EPosting))
            {
                var alreadyUsed = _tPaSetEExchangeManager.GetEPosting(model.SubjectId, model.AnQid);
                if (alreadyUsed != null)
                    return StatusResponse.NotOk("DuplicatePostingDocumentType");
            }

            try
            {
                // The current user's id from the claims is passed to the manager, and the unit of
                // work is committed before the entity's AnQid is returned as the ok message.
                var entity = _tPaSetEExchangeManager.Save(model, UserClaimsHelper.Id(User));
                _unitOfWork.Save();

                var anQid = entity.AnQid;
                return StatusResponse.Ok(anQid.ToString());
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps nested exceptions, so the client sees the innermost
                // message.
                return StatusResponse.NotOk(ex.GetBaseException().Message);
            }
        }

        [HttpPost("incoming")]
        public ActionResult<StatusResponse> InsertIncoming([FromBody] ECommerceParam model)
        {
            model.Direction = "I"; // force the model to be incoming
            // Goes through Save, so inserts on this route get the same duplicate and posting
            // checks.
            return this.Save(model);
        }

        [HttpPost("outgoing")]
        public ActionResult<StatusResponse> InsertOutgoing([FromBody] ECommerceParam model)
        {
            model.Direction = "O"; // force the model to be outgoing
            return this.Save(model);
        }

        [HttpPut("exchange/{anQid}")]
        public ActionResult<StatusResponse> SaveExchange(int anQid, [FromBody] ECommerceParam model)
        {
            // The route id overwrites any AnQid in the body, so a nonzero id makes Save treat the
            // model as an update and skip the existence check, while an id of 0 is handled as an
            // insert.
            model.AnQid = anQid;
            return Save(model);
        }

        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {
                _tPaSetEExchangeManager.Delete(anQid);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                return StatusResponse.NotOk(ex.GetBaseException().Message);
            }
        }

        [HttpDelete("exchange/{anQid}")]
        public ActionResult<StatusResponse> DeleteExchange(int anQid)
        {
            return this.Delete(anQid);
        }

        [HttpGet("subject-settings")]
        public ActionResult<SubjectExchangeSettingsDto> GetSubjectSettings([FromQuery] string subject)
        {
            // Missing settings still yield a DTO, with empty strings for each value, and AcSubject
            // echoes the query value rather than stored data.
            var subj = _tPaSetEExchangeManager.GetSubjectSettings(subject);
            return new SubjectExchangeSettingsDto
            {
                AcSubject = subject,
                AcOurItemName = subj?.AcOurItemName ?? string.Empty,
                AcSearchItemCode = subj?.AcSearchItemCode ?? string.Empty,
                AcLnkDocFill = subj?.AcLnkDocFill ?? string.Empty
            };
        }

        [HttpPut("subject-settings/{subject}")]
        public ActionResult<StatusResponse> SaveSubjectSettings(string subject, [FromBody] SubjectExchangeSettingsDto model)
        {
            // A null body is rejected before the manager is called. The subject comes from the
            // route, and model.AcSubject is ignored.
            if (model == null)
                return StatusResponse.NotOk();

            try
            {
                _tPaSetEExchangeManager.SaveSubjectSettings(subject, model.AcOurItemName, model.AcSearchItemCode, model.AcLnkDocFill, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                return StatusResponse.NotOk(ex.GetBaseException().Message);
            }
        }

        [HttpGet("posldog")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPoslDog()
        {
            return _tPaSetEExchangeManager.GetPoslDog().ToList();
        }

        [HttpGet("mailbox")]
        public IEnumerable<MnMailBoxLookupItems> GetMnMailBox(string searchTerm = "")
        {
            // Projects mailbox entities into lookup items. An empty search term is passed through
            // unchanged.
            return _tPaSetEExchangeManager.GetMnMailBox(searchTerm).Select(x => new MnMailBoxLookupItems
            {
                Qid = x.AnQid,
                Name = x.AcName,
                Subject = x.AcSubject
            }).ToList();
        }

        [HttpGet("pastoredproc")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPAStoredProc()
        {
            return _tPaSetEExchangeManager.GetPAStoredProc().ToList();
        }

        [HttpGet("lookup/{lookupName}")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetLookup(string lookupName, [FromQuery] string searchTerm = "", [FromQuery] string direction = "")
        {
            // The name is trimmed and lowercased, so " LtMnMailBox " matches "ltmnmailbox"; a null
            // name becomes empty and falls through to NotFound.
            switch ((lookupName ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "ltposldog":
                    return GetPoslDog();
                case "ltmnmailbox":
                    // Reuses the mailbox projection and puts the mailbox subject into Type.
                    return GetMnMailBox(searchTerm).Select(x => new LookupItemResponse(x.Qid, x.Name) { Type = x.Subject }).ToList();
                case "ltconvert":
                    return _tPaSetEExchangeManager.GetConvertLookup(direction).ToList();
                case "ltsubj":
                    // Builds the subject list from mailboxes: blank subjects are dropped,
                    // duplicates removed, and the rest sorted, so subjects "B", "A", "B", "" give
                    // "A", "B". Each subject serves as both id and name.
                    return _tPaSetEExchangeManager.GetMnMailBox(searchTerm)
                        .Where(x => !string.IsNullOrWhiteSpace(x.AcSubject))
                        .Select(x => x.AcSubject)
                        .Distinct()
                        .OrderBy(x => x)
                        .Select(x => new LookupItemResponse(x, x))
                        .ToList();
                default:
                    return NotFound();
            }
        }

        /// <summary>
        /// Request and response shape for the subject settings endpoints.
        /// </summary>
        public class SubjectExchangeSettingsDto
        {
            public string AcSubject { get; set; }

            public string AcOurItemName { get; set; }

            public string AcSearchItemCode { get; set; }

            public string AcLnkDocFill { get; set; }
        }

        public ECommerceParamV2Controller(
         IUnitOfWork unitOfWork,
         ITPaSetEExchangeManager tPaSetEExchangeManager
      )
        {
            _unitOfWork = unitOfWork;
            _tPaSetEExchangeManager = tPaSetEExchangeManager;
        }

        private readonly ITPaSetEExchangeManager _tPaSetEExchangeManager;
        private readonly IUnitOfWork _unitOfWork;
    }
}
