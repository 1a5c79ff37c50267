/*
 * Serves a typeahead lookup of delivery types. It takes the rows from the delivery-method manager
 * and narrows them by the search text when one is given. It then caps the count at the shared
 * typeahead limit and maps each row to a value/label pair whose label is the trimmed name.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Controllers.Poc.ReceivedBill;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;

namespace LanreVex.WebApi.Controllers.Poc.Delivery
{
    [Authorize]
    [ApiController]
    [Route("api/poc/delivery")]
    public class PocDeliveryController : PocBaseController
    {
        private readonly ITheSetDelMetManager _theSetDelMetManager;

        public PocDeliveryController(ITheSetDelMetManager theSetDelMetManager)
        {
            _theSetDelMetManager = theSetDelMetManager;
        }

        [HttpGet]
        [Route("delivery-type-lookup")]
        public List<ValueLabelDto<string>> DeliveryTypeLookup(string search)
        {
            var result = _theSetDelMetManager.Get();

            // A null or empty search skips filtering, so the first rows up to the cap come back.
            // Otherwise the code must start with the text or the name must contain it.
            if (!string.IsNullOrEmpty(search))
                result = result.Where(x => x.AcDelivery.StartsWith(search) || x.AcName.Contains(search));

            return result.Take(TypeaheadHelper.MaxFilterTake).Select(x => new ValueLabelDto<string>
            {
                Value = x.AcDelivery,
                Label = string.IsNullOrEmpty(x.AcName) ? string.Empty : x.AcName.Trim()
            }).ToList();
        }
    }
}
