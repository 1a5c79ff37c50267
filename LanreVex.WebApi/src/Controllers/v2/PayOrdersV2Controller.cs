/*
 * Exposes pay-order endpoints that pass each request straight to IPayOrdersV2Service and turn its
 * results into HTTP replies. Lookups and searches are given the caller's localization, and the
 * duplicate and split actions are given the caller's id, both read from the user's claims through
 * UserClaimsHelper. The two write actions check the service's Problem value in order: NotFound
 * gives 404 and NotInProgress gives 422. For a split, InvalidAmounts or InvalidDates give 400. Any
 * other Problem value falls through to a 200 with the service's payload.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers.v2
{
    [Route("api/v2/pay-orders")]
    public class PayOrdersV2Controller : PantheonController
    {
        private readonly IPayOrdersV2Service _payOrdersV2Service;

        public PayOrdersV2Controller(IPayOrdersV2Service payOrdersV2Service)
        {
            _payOrdersV2Service = payOrdersV2Service;
        }

        [HttpGet]
        public ActionResult<PagedResult<PayOrderResponse>> GetPayOrders([FromQuery] PayOrderSearchModel search)
        {
            // Returned without an Ok wrapper; the implicit conversion of ActionResult<T> still
            // yields a 200 with the paged result.
            return _payOrdersV2Service.GetPayOrders(search);
        }

        [HttpGet("our-refs")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetOurCompanyReferences()
        {
            return Ok(_payOrdersV2Service.GetOurCompanyReferences(UserClaimsHelper.Localization(User)));
        }

        [HttpGet("subject-refs")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetSubjectReferences(
            [FromQuery] string subjectId,
            [FromQuery] int? bankNo)
        {
            // The bank number is optional and is passed through as null when the query string
            // leaves it out.
            return Ok(_payOrdersV2Service.GetSubjectReferencesExtended(subjectId, bankNo, UserClaimsHelper.Localization(User)));
        }

        [HttpPost("{acKey}/duplicate")]
        public ActionResult<PayOrder> DuplicateInProgressPayOrder(string acKey)
        {
            var result = _payOrdersV2Service.DuplicateInProgressPayOrder(acKey, UserClaimsHelper.Id(User));
            if (result.Problem == Services.v2.Interfaces.PayOrderDuplicateProblem.NotFound)
            {
                return NotFound();
            }

            if (result.Problem == Services.v2.Interfaces.PayOrderDuplicateProblem.NotInProgress)
            {
                return UnprocessableEntity();
            }

            return Ok(result.PayOrder);
        }

        [HttpPost("{acKey}/split")]
        public ActionResult<PayOrderSplitResponse> SplitInProgressPayOrder(string acKey, [FromBody] PayOrderSplitRequest request)
        {
            var result = _payOrdersV2Service.SplitInProgressPayOrder(acKey, request, UserClaimsHelper.Id(User));
            if (result.Problem == Services.v2.Interfaces.PayOrderSplitProblem.NotFound)
            {
                return NotFound();
            }

            if (result.Problem == Services.v2.Interfaces.PayOrderSplitProblem.NotInProgress)
            {
                return UnprocessableEntity();
            }

            if (result.Problem == Services.v2.Interfaces.PayOrderSplitProblem.InvalidAmounts
                || result.Problem == Services.v2.Interfaces.PayOrderSplitProblem.InvalidDates)
            {
                // The service message is used when it has one; otherwise a fixed fallback text is
                // sent, so the 400 body always has a message.
                return BadRequest(new { message = result.Message ?? "Invalid split request." });
            }

            return Ok(result.Result);
        }
    }
}
