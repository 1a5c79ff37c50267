/*
 * Exposes travel order attachments under api/v1/travel-orders/attachments, passing each call to
 * ITravelOrderAttachmentManager with the current user's id on writes. Results go through the base
 * class's ListResult and ItemResult helpers; for add and update a delegate is also supplied that
 * reloads the attachment by its AnQId.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/travel-orders/attachments")]
    public class TravelOrderAttachmentsController : PantheonController
    {
        private readonly ITravelOrderAttachmentManager _attachManager;

        public TravelOrderAttachmentsController(IMapper mapper, ITravelOrderAttachmentManager travelOrderAttachmentManager) : base(mapper)
        {
            _attachManager = travelOrderAttachmentManager;
        }


        [HttpGet]
        public ActionResult<IEnumerable<TravelOrderAttachment>> GetAttachments(string acKey)
        {

            // Attachments are listed by the acKey query value; a single one is fetched by its
            // integer qId.
            var result = _attachManager.Get(acKey);
            return ListResult<TravelOrderAttachment>(result);
        }

        [HttpGet("{qId}")]
        public ActionResult<TravelOrderAttachment> GetAttachment(int qId)
        {
            var result = _attachManager.Get(qId);
            return ItemResult<TravelOrderAttachment>(result);
        }


        [HttpPost]
        public ActionResult<TravelOrderAttachment> AddAttachment(TravelOrderAttachment attachment)
        {
            var result = _attachManager.Add(attachment, UserClaimsHelper.Id(User));
            // The delegate reads AnQId.Value, so if it runs the result must carry an id or it
            // throws.
            return ItemResult<TravelOrderAttachment>(result, () => _attachManager.Get(result.AnQId.Value));
        }

        [HttpPut]
        public ActionResult<TravelOrderAttachment> UpdateAttachment(TravelOrderAttachment attachment)
        {
            var result = _attachManager.Update(attachment, UserClaimsHelper.Id(User));
            return ItemResult<TravelOrderAttachment>(result, () => _attachManager.Get(result.AnQId.Value));
        }

        [HttpPut("list")]
        public ActionResult<LanreVex.WebApiDomain.Models.SpExecResult> UpdateAttachmentList(IEnumerable<TravelOrderAttachment> attachments)
        {
            // The whole list goes to the manager in one call and its SpExecResult is returned with
            // 200.
            var result = _attachManager.Update(attachments, UserClaimsHelper.Id(User));
            return Ok(result);
        }

        [HttpDelete("{qId}")]
        public ActionResult DeleteAttachment(int qId)
        {
            // The manager's outcome is not inspected; 200 is returned whenever Delete does not
            // throw.
            _attachManager.Delete(qId, UserClaimsHelper.Id(User));
            return Ok();
        }
    }
}
