/*
 * Offers two currency searches: one through ICurrencyManager shaped into key/value pairs for
 * lookups, and one through the v2 currency manager mapped to full PaCurrency objects.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using AutoMapper;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// Secured with the standard Authorize attribute, where the other v2 controllers use
    /// SeltatixAuthorize.
    /// </summary>
    [Authorize]
    [Route("api/v2/currency")]
    [ApiController]
    public class CurrencyV2Controller : ControllerBase
    {
        private readonly ICurrencyManager _currencyManager;
        private readonly IMapper _mapper;
        private readonly ICurrencyV2Manager _currencyV2Manager;

        public CurrencyV2Controller(
            ICurrencyManager currencyManager,
            IMapper mapper,
            ICurrencyV2Manager currencyV2Manager)
        {
            _currencyManager = currencyManager;
            _mapper = mapper;
            _currencyV2Manager= currencyV2Manager;
        }

        [HttpGet]
        [Route("lookup")]
        public List<LookupResponse> LookupCurrency(string search)
        {
            var currencies = _currencyManager.GetLookupItems(search);
            // The currency code becomes the key and the label joins it to the trimmed name, e.g.
            // code "EUR" with name "Euro  " gives Value "EUR - Euro".
            return currencies.Select(x => new LookupResponse { Key = x.AcCurrency, Value = x.AcCurrency + " - " + x.AcName.Trim() }).ToList();
        }

        /// <summary>
        /// The search segment is optional in the route; when it is omitted the default "" is passed
        /// to the manager.
        /// </summary>
        [HttpGet("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaCurrency>> GetFiltered(string search = "")
        {
            // Unlike ProjectTo, Map enumerates the query's full rows and converts them in memory,
            // and only a null query yields 404.
            IQueryable<VHeSetCurrency> currencys = _currencyV2Manager.GetFiltered(search);
            if (currencys != null)
                return _mapper.Map<List<PaCurrency>>(currencys);
            else
                return NotFound();
        }
    }
}
