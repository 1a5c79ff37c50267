/*
 * Exposes authorized currency endpoints: lookups that map currency rows to PaCurrency contracts,
 * and three POST calculations that pass the request's currency and date to ICurrencyManager. The
 * two rate endpoints first read the first system parameter row from IVpaSysParamManager to get the
 * bank, and for the identity rate the primary currency, that the manager call needs. Each
 * calculation endpoint catches any exception, logs a LogModelOut with the caller's domain, user
 * name, the message and the JSON request, and answers 404.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CurrencyController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ICurrencyManager _currencyManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;

        public CurrencyController(IOptions<AppSettings> appSettings, ICurrencyManager currencyManager,
            IVpaSysParamManager vpaSysParamManager,
            IMapper mapper, ILogger<AuthenticationController> logger)
        {
            _appSettings = appSettings.Value;
            _currencyManager = currencyManager;
            _vpaSysParamManager = vpaSysParamManager;
            _mapper = mapper;
            _logger = logger;
        }

        [HttpGet]
        public ActionResult<IEnumerable<PaCurrency>> Get()
        {
            var entityResult = _currencyManager.Get();
            // Only a null result from the manager becomes 404; a non-null empty collection is
            // still mapped and returned as an empty list.
            if (entityResult != null) return _mapper.Map<List<PaCurrency>>(entityResult);
            return NotFound();
        }

        [HttpGet("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaCurrency>> GetFiltered(string search = "")
        {
            // The search segment is optional, and the string goes to the manager unchanged, so the
            // matching rule lives there.
            var entityResult = _currencyManager.GetFiltered(search);
            if (entityResult != null) return _mapper.Map<List<PaCurrency>>(entityResult);
            return NotFound();
        }

        [HttpGet("{id}")]
        public ActionResult<PaCurrency> Get(string id)
        {
            var entityResult = _currencyManager.GetById(id);
            if (entityResult != null) return _mapper.Map<PaCurrency>(entityResult);
            return NotFound();
        }

        [HttpPost("GetFxRate")]
        public ActionResult<decimal> GetFxRate(GetCurrencyFxRate data)
        {
            try
            {
                // Only the AcBankPrimary column of the first parameter row is kept; with no row,
                // FirstOrDefault yields null, the next line throws when it reads the column, and
                // the catch answers 404.
                var acBankPrimary = _vpaSysParamManager.Get()
                    .Select(c => new
                    {
                        c.AcBankPrimary
                    }).FirstOrDefault();
                // The decimal rate is the action value; the primary bank, the requested currency
                // and the date go to the manager in that order.
                return _currencyManager.GetCurrencyFxRate(acBankPrimary.AcBankPrimary, data.Currency, data.Date);
            }
            catch (Exception e)
            {
                // The whole request body is serialized with Newtonsoft into the entry beside the
                // exception message, and the domain and user name are read from the authorized
                // caller's claims.
                _logger.LogError(new LogModelOut
                {
                    Action = "Currency.GetFxRate",
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Area = (int)LogAreaType.API,
                    Status = 0,
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data)
                });
                return NotFound();
            }
        }

        [HttpPost("GetIdentFxRate")]
        public ActionResult<decimal> GetIdentFxRate(GetCurrencyFxRate data)
        {
            try
            {
                // Reads both the price bank and the primary currency from the first parameter row;
                // a missing row ends in the catch just as in GetFxRate.
                var prim = _vpaSysParamManager.Get()
                    .Select(c => new
                    {
                        c.AcBankPrice,
                        c.AcPrimCurrency
                    }).FirstOrDefault();
                // The identity currency falls back to the configured primary currency when the
                // request leaves it null or empty: a request with IdentCurrency "" uses
                // AcPrimCurrency, while any non-empty value is passed as sent.
                return _currencyManager.GetIdentCurrFXRate(prim.AcBankPrice,
                    !string.IsNullOrEmpty(data.IdentCurrency) ? data.IdentCurrency : prim.AcPrimCurrency, data.Currency,
                    data.Date);
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Currency.GetIdentFxRate",
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Area = (int)LogAreaType.API,
                    Status = 0,
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data)
                });
                return NotFound();
            }
        }

        [HttpPost("GetCurrencyChangePrintCalc")]
        public ActionResult<CurrencyChangePrintCalcResponse> GetCurrencyChangePrintCalc(GetCurrencyFxRate data)
        {
            try
            {
                // The manager returns a sequence and only its first element is sent; an empty
                // sequence gives a null value rather than NotFound, because no exception is
                // raised.
                return _currencyManager.GetCurrencyChangePrintCalc(data.Currency, data.ToPay, data.Date).FirstOrDefault();
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Currency.GetCurrencyChangePrintCalc",
                    Domain = UserClaimsHelper.Domain(User),
                    UserName = UserClaimsHelper.Username(User),
                    Area = (int)LogAreaType.API,
                    Status = 0,
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data)
                });
                return NotFound();
            }
        }

    }
}
