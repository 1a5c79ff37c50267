/*
 * Serves authorized endpoints for customer tariff sale exceptions, which are read either by a
 * string id that yields a list or by the integer AnQid of a single row. Create and Update go
 * through ITHeSetCustTariffSaleExManager and then IUnitOfWork.Save, mapping between
 * THeSetCustTariffSaleEx and PaCustTariffSaleEx with AutoMapper. Update and RemoveItem both
 * address one row by AnQid, and failures come back as 400 with the message or, for removal, as
 * false.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CustTariffSaleExController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ITHeSetCustTariffSaleExManager _tHeSetCustTariffSaleExManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        
        public CustTariffSaleExController(IOptions<AppSettings> appSettings, ITHeSetCustTariffSaleExManager tHeSetCustTariffSaleExManager, IMapper mapper, IUnitOfWork unitOfWork)
        {
            _appSettings = appSettings.Value;
            _tHeSetCustTariffSaleExManager = tHeSetCustTariffSaleExManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        [HttpGet("{id}")]
        public ActionResult<List<PaCustTariffSaleEx>> Get(string id)
        {
            var entityResult = _tHeSetCustTariffSaleExManager.GetById(id);
            // GetById yields a collection here, mapped to a list; only a null result becomes 404,
            // so an empty list is returned as is.
            if (entityResult != null) return _mapper.Map<List<PaCustTariffSaleEx>>(entityResult);
            return NotFound();
        }

        [HttpGet("GetByQid/{qid}")]
        public ActionResult<PaCustTariffSaleEx> GetByQid(int qid)
        {
            var entityResult = _tHeSetCustTariffSaleExManager.GetByQid(qid);
            if (entityResult != null) return _mapper.Map<PaCustTariffSaleEx>(entityResult);
            return NotFound();
        }

        [HttpPost("Create")]
        public ActionResult<PaCustTariffSaleEx> Create(PaCustTariffSaleEx custTariffSaleEx)
        {
            try
            {
                var custSaleEx = _tHeSetCustTariffSaleExManager.Create(_mapper.Map<THeSetCustTariffSaleEx>(custTariffSaleEx));
                _unitOfWork.Save();
                return _mapper.Map<PaCustTariffSaleEx>(custSaleEx);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        [HttpPost("Update")]
        public ActionResult<PaCustTariffSaleEx> Update(PaCustTariffSaleEx custTariffSaleEx)
        {
            try
            {
                // Update matches on AnQid; a missing row leaves custSaleEx null, the first
                // assignment throws, and the client gets 400 with the exception message.
                var custSaleEx = _tHeSetCustTariffSaleExManager.GetByQid(custTariffSaleEx.AnQid);
                // Eight fields are copied from the request: base type, rate, currency, end date,
                // excise percent and value, quantity and unit; other columns stay as stored.
                custSaleEx.AcBaseType = custTariffSaleEx.AcBaseType;
                custSaleEx.AnRate = custTariffSaleEx.AnRate;
                custSaleEx.AcCurrency = custTariffSaleEx.AcCurrency;
                custSaleEx.AdDateTo = custTariffSaleEx.AdDateTo;
                custSaleEx.AnExcisePercent = custTariffSaleEx.AnExcisePercent;
                custSaleEx.AnExciseValue = custTariffSaleEx.AnExciseValue;
                custSaleEx.AnQty = custTariffSaleEx.AnQty;
                custSaleEx.AcUm = custTariffSaleEx.AcUm;
                custSaleEx = _tHeSetCustTariffSaleExManager.Update(custSaleEx, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return _mapper.Map<PaCustTariffSaleEx>(custSaleEx);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Removal is exposed as a GET and reports the outcome as a boolean: true once RemoveByQid
        /// and Save both complete, false when either throws, with the exception itself discarded.
        /// </summary>
        [HttpGet("Remove/{qid}")]
        public ActionResult<bool> RemoveItem(int qid)
        {
            try
            {
                _tHeSetCustTariffSaleExManager.RemoveByQid(qid);
                _unitOfWork.Save();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
