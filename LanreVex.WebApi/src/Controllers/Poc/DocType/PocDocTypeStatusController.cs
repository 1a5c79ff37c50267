/*
 * Returns the statuses defined for one document type as label/value items, narrowed to names
 * containing the search text when one is given. The docType parameter is required: without it the
 * request ends with a 400 response and the manager is never queried.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Controllers.Poc.DocType
{
    [Authorize]
    [ApiController]
    [Route("api/poc/doc-type-status")]
    public class PocDocTypeStatusController : PocBaseController
    {
        private readonly IDocTypeStatusManager _docTypeStatusManager;

        public PocDocTypeStatusController(IDocTypeStatusManager docTypeStatusManager)
        {
            _docTypeStatusManager = docTypeStatusManager;
        }

        [HttpGet]
        [Route("lookup")]
        public ActionResult<List<PocLabelValueItem>> LookupDocTypeStatus(string search, string docType)
        {
            if (string.IsNullOrEmpty(docType)) return BadRequest(new SeltatixResponse<string>("Missing docType parameter"));

            var query = _docTypeStatusManager.Get(docType);

            // The search matches only the name, anywhere in it, and never the status code.
            if (!string.IsNullOrEmpty(search))
                query = query.Where(x => x.AcName.Contains(search));

            // No take limit is applied, so every matching status for the type comes back in one
            // list.
            var result = query.Select(x => new PocLabelValueItem
            {
                Value = x.AcStatus,
                Label = x.AcName.Trim()
            }).ToList();

            return result;
        }
    }
}
