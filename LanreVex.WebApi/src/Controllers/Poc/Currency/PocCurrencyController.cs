/*
 * Serves an authorized currency lookup at api/poc/currency/lookup. The manager returns currency
 * items matching the search term, and each one becomes a label/value pair. Value holds the code
 * and Label joins the code with the trimmed name.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers.Poc.Currency
{
    [Authorize]
    [ApiController]
    [Route("api/poc/currency")]
    public class PocCurrencyController : PocBaseController
    {
        private readonly ICurrencyManager _currencyManager;
        private readonly IMapper _mapper;

        public PocCurrencyController(ICurrencyManager currencyManager, IMapper mapper)
        {
            _currencyManager = currencyManager;
            _mapper = mapper;
        }

        /// <summary>
        /// Labels combine code and trimmed name, for example "EUR - Euro". Filtering and any cap
        /// are left to GetLookupItems.
        /// </summary>
        [HttpGet]
        [Route("lookup")]
        public List<PocLabelValueItem> LookupCurrency(string search)
        {
            var result = _currencyManager.GetLookupItems(search);
            
            // Only the name is trimmed. The code goes into Value and into the start of Label
            // exactly as stored.
            return result.Select(x => new PocLabelValueItem
            {
                Value = x.AcCurrency,
                Label = x.AcCurrency + " - " + x.AcName.Trim()
            }).ToList();
        }
    }
}
