/*
 * Exposes packaging data: lookup by code, creation of a packaging entry, a paged packaging query
 * and two ARSO queries, each delegating to the packaging manager. Create maps the incoming
 * contract to an entity and saves through the unit of work. Create and the ARSO actions catch any
 * exception, log it with the serialized request, user and domain, and answer with a status code
 * instead of rethrowing.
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
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class AssPackController : ControllerBase
{
    private readonly AppSettings _appSettings;
    private readonly IAssPackManager _assPackManager;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ILogger<AuthenticationController> _logger;

    public AssPackController(IOptions<AppSettings> appSettings, IAssPackManager assPackManager, IMapper mapper, IUnitOfWork unitOfWork, ILogger<AuthenticationController> logger)
    {
        _appSettings = appSettings.Value;
        _assPackManager = assPackManager;
        _mapper = mapper;
        _unitOfWork = unitOfWork;
        _logger = logger;
    }

    /// <summary>
    /// Dohvat ambalaže po šifri
    /// </summary>
    /// <param name="id">id (acCode određene šifrarnici ambalaže)</param>
    [HttpGet, Route("{id}")]
    public ActionResult<List<THeSetAssPack>> Get(string id)
    {
        var data = _assPackManager.GetById(id);
        // Only a null result becomes 404; an empty collection is mapped and returned as an empty
        // list.
        if (data != null)
        {
            return _mapper.Map<List<THeSetAssPack>>(data);
        }
        else
        {
            return NotFound();
        }
    }

    [HttpPost, Route("Create")]
    public ActionResult<THeSetAssPack> Create(PaAssPack PaAssPack)
    {
        try
        {
            // The request is mapped to the entity type before the manager sees it, and the entity
            // the manager returns is mapped again for the response only after Save succeeds.
            var data = _assPackManager.Create(_mapper.Map<THeSetAssPack>(PaAssPack));
            _unitOfWork.Save();

            return _mapper.Map<THeSetAssPack>(data);
        }
        catch (Exception e)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "AssPack.Create",
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = e.Message,
                Request = JsonConvert.SerializeObject(PaAssPack),
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
            // Any failure in mapping, creation or saving ends here; the client gets a bare 400 and
            // the exception message reaches only the log.
            return BadRequest();
        }
    }

    /// <summary>
    /// POST on the controller root with no extra route segment; the body is passed straight to the
    /// manager.
    /// </summary>
    [HttpPost]
    public PagedResult<PaPackaging> Get(AssPackPagedRequest data)
    {
        IEnumerable<PaPackaging> returnObj = _assPackManager.Get(data);

        return new PagedResult<PaPackaging>()
        {
            TotalItems = returnObj.Count(),
            Items = returnObj
        };
    }

    /// <summary>
    /// Dohvacanje podataka po ARSO PREDAJA podnosimo i DOSTAVLJAMO zakonskim zastupnicima. 
    /// </summary>
    [HttpPost, Route("GetReportARSO")]
    public ActionResult<ArsoReportResponse> GetReportARSO(ArsoReportRequest data)
    {
        try
        {
            // The manager builds the whole report response; this action only adds error handling.
            return _assPackManager.GetArsoReport(data);
        }
        catch (Exception e)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "AssPack.GetReportARSO",
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = e.Message,
                Request = JsonConvert.SerializeObject(data),
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
            // Any exception, not only a missing record, is reported to the client as 404 after
            // logging.
            return NotFound();
        }
    }

    /// <summary>
    /// Dohvacanje podataka po ARSO PREDAJA podnosimo i DOSTAVLJAMO zakonskim zastupnicima. 
    /// </summary>
    [HttpPost, Route("GetARSO")]
    public ActionResult<PagedResult<PaPackaging>> GetARSO(ArsoReportRequest data)
    {
        try
        {
            // Returns a paged packaging list rather than the report shape, from the same request
            // type as GetReportARSO.
            return _assPackManager.GetArso(data);
        }
        catch (Exception e)
        {
            _logger.LogError(new LogModelOut
            {
                Action = "AssPack.GetARSO",
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = e.Message,
                Request = JsonConvert.SerializeObject(data),
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
            return NotFound();
        }
    }
}
