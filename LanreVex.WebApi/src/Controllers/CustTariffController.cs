/*
 * Serves authorized endpoints for customer tariffs, mapping between THeSetCustTariff entities and
 * PaCustTariff contracts with AutoMapper. Reads go straight through ITHeSetCustTariffManager and
 * answer 404 on a null result. Create and Update change the entity through the manager, then call
 * IUnitOfWork.Save, and only after that map the manager's returned entity back for the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// <summary>
    /// Tariff lookups return 404 on null. Create and Update return 400 carrying the exception
    /// message.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CustTariffController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ITHeSetCustTariffManager _tHeSetCustTariffManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        
        public CustTariffController(IOptions<AppSettings> appSettings, ITHeSetCustTariffManager tHeSetCustTariffManager, IMapper mapper, IUnitOfWork unitOfWork)
        {
            _appSettings = appSettings.Value;
            _tHeSetCustTariffManager = tHeSetCustTariffManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }
        
        [HttpGet("GetCustTariffs")]
        public ActionResult<PagedResult<PaCustTariff>> Get([FromQuery]PagedRequest data)
        {
            var entityResult = _tHeSetCustTariffManager.Get(data);
            // TotalItems counts the whole result before Paginate cuts out the requested page, and
            // ProjectTo maps only that page; an empty result gives 404 here, unlike the unpaged
            // Get below, which returns an empty list.
            if (entityResult != null && entityResult.Any()) return new PagedResult<PaCustTariff> { TotalItems = entityResult.Count(), Items = _mapper.ProjectTo<PaCustTariff>(entityResult.Paginate(data)) };
            return NotFound();
        }

        [HttpGet]
        public ActionResult<IEnumerable<PaCustTariff>> Get()
        {
            var entityResult = _tHeSetCustTariffManager.Get();
            // Only null becomes 404; an empty collection is mapped and returned as an empty list.
            if (entityResult != null) return _mapper.Map<List<PaCustTariff>>(entityResult);
            return NotFound();
        }

        [HttpGet]
        [Route("{id}")]
        public ActionResult<PaCustTariff> Get(string id)
        {
            var entityResult = _tHeSetCustTariffManager.GetById(id);
            if (entityResult != null) return _mapper.Map<PaCustTariff>(entityResult);
            return NotFound();
        }

        [HttpGet("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaCustTariff>> GetFiltered(string search = "")
        {
            var entityResult = _tHeSetCustTariffManager.GetFiltered(search);
            if (entityResult != null) return _mapper.Map<List<PaCustTariff>>(entityResult);
            return NotFound();
        }

        [HttpPost("Create")]
        public ActionResult<PaCustTariff> Create(PaCustTariff custTariff)
        {
            try
            {
                // The incoming contract is mapped to a new entity for the manager; Save runs
                // before the response is mapped from the entity the manager returned.
                var cust = _tHeSetCustTariffManager.Create(_mapper.Map<THeSetCustTariff>(custTariff));
                _unitOfWork.Save();
                return _mapper.Map<PaCustTariff>(cust);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }
        
        [HttpPost("Update")]
        public ActionResult<PaCustTariff> Update(PaCustTariff custTariff)
        {
            try
            {
                // The tariff is looked up by its Accusttariff key; if none exists, cust is null,
                // setting Acname throws, and the catch returns 400 with that exception's message.
                var cust = _tHeSetCustTariffManager.GetById(custTariff.Accusttariff);
                // Only the name, rate, unit and disabled flag are copied from the request; every
                // other stored column keeps its current value whatever the request carries.
                cust.Acname = custTariff.Acname;
                cust.Anrate = custTariff.Anrate;
                cust.Acum = custTariff.Acum;
                cust.AcDisabled = custTariff.AcDisabled;
                // The caller's user id, read from the claims, is handed to the manager together
                // with the edited entity.
                cust = _tHeSetCustTariffManager.Update(cust, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return _mapper.Map<PaCustTariff>(cust);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }
    }
}
