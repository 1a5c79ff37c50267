/*
 * Serves a typeahead lookup of delivery methods to authenticated callers at GET
 * api/v2/delivery/delivery-type-lookup. The manager's query is narrowed by an optional search
 * term, capped at TypeaheadHelper.MaxFilterTake rows, and projected into pairs of delivery code
 * and trimmed name.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq.Expressions;

namespace LanreVex.WebApi.Controllers.v2
{
    [Authorize]
    [ApiController]
    [Route("api/v2/delivery")]
    public class DeliveryV2Controller : ControllerBase
    {

        private readonly ITheSetDelMetManager _theSetDelMetManager;


        public DeliveryV2Controller(ITheSetDelMetManager theSetDelMetManager)
        {
            _theSetDelMetManager = theSetDelMetManager;

        }

        // Get list of delivery lookups
        [HttpGet]
        [Route("delivery-type-lookup")]
        public List<LookupResponse> DeliveryTypeLookup(string search)
        {
            var list = _theSetDelMetManager.Get("");

            // A null or empty search skips filtering. Otherwise a row matches when its code starts
            // with the term or its name contains it.
            if (!string.IsNullOrEmpty(search))
            {
                list = list
                    .Where(x => x.AcDelivery.StartsWith(search) || x.AcName.Contains(search));
            }

            // The cap applies before projection, so at most MaxFilterTake items come back. A null
            // or empty name becomes an empty string.
            var data = list.Take(TypeaheadHelper.MaxFilterTake)
                .Select(x => new LookupResponse
                 {
                     Key = x.AcDelivery,
                     Value = string.IsNullOrEmpty(x.AcName) ? string.Empty : x.AcName.Trim()
                 }).ToList();




            return data;
        }
    }
}
