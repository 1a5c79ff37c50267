/*
 * Exposes CRUD endpoints for delivery types, mapping between the PaDeliveryType contract and the
 * THeSetDelMet domain model with AutoMapper. Reads go through the manager and map its results.
 * Create and Update stage changes through the manager, then commit them with the unit of work's
 * Save. Failures return 400 with the exception message. Remove reports failures inside a
 * DeleteResponse and writes a structured error log.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using NLog;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class DeliveryTypeController : ControllerBase
{
    private readonly AppSettings _appSettings;
    private readonly ITheSetDelMetManager _theSetDelMetManager;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ILogger<AuthenticationController> _logger;

    public DeliveryTypeController(IOptions<AppSettings> appSettings,
        ITheSetDelMetManager theSetDelMetManager,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        ILogger<AuthenticationController> logger)
    {
        _appSettings = appSettings.Value;
        _theSetDelMetManager = theSetDelMetManager;
        _mapper = mapper;
        _unitOfWork = unitOfWork;
        _logger = logger;
    }

    [HttpGet]
    public ActionResult<IEnumerable<PaDeliveryType>> Get(string search)
    {

        // A null result from the manager gives 404; any other result, empty included, is mapped to
        // a list.
        var deliveryType = _theSetDelMetManager.Get(search);
        if (deliveryType != null)
        {
            return _mapper.Map<List<PaDeliveryType>>(deliveryType);
        }
        else
        {
            return NotFound();
        }
    }

    [HttpPost]
    [Route("GetList")]
    public PagedResult<PaDeliveryType> GetList(PagedRequest data)
    {
        var deliveryTypes = _theSetDelMetManager.GetList(data);
        var result = new PagedResult<PaDeliveryType>
        {
            TotalItems = deliveryTypes.Count(),
            Items = _mapper.ProjectTo<PaDeliveryType>(
                deliveryTypes.Paginate(data))
        };

        return result;
    }

    [HttpGet]
    [Route("GetById/{id}")]
    public ActionResult<PaDeliveryType> GetById(String id)
    {
        var deliveryType = _theSetDelMetManager.GetById(id);
        if (deliveryType != null)
        {
            return _mapper.Map<PaDeliveryType>(deliveryType);
        }
        else
        {
            return NotFound();
        }
    }


    /// <summary>
    /// The manager only stages the new row; nothing is persisted until Save, and a failure returns
    /// 400 with the exception message.
    /// </summary>
    [HttpPost]
    public ActionResult<string> Create(PaDeliveryType delivery)
    {
        try
        {
            var dev = _theSetDelMetManager.Create(_mapper.Map<WebApiDomain.Models.THeSetDelMet>(delivery));

            _unitOfWork.Save();
            // The response body is only the new row's AcDelivery key, not the full record.
            return dev.AcDelivery;
        }
        catch (Exception ex)
        {
            return BadRequest(ex.Message);
        }
    }

    [HttpPost]
    [Route("Update")]
    public ActionResult<PaDeliveryType> Update(PaDeliveryType delivery)
    {
        try
        {
            // The stored record is loaded first and only name, transport and active are copied
            // onto it, so its other columns keep their stored values. An unknown key leaves dev
            // null, and the exception on the next line becomes a 400.
            var dev = _theSetDelMetManager.GetById(delivery.AcDelivery);
            dev.AcName = delivery.AcName;
            dev.AcTransport = delivery.AcTransport;
            dev.AcActive = delivery.AcActive;

            // The record is mapped to a fresh domain instance before Update, which also receives
            // the claims user Id.
            dev = _theSetDelMetManager.Update(_mapper.Map<WebApiDomain.Models.THeSetDelMet>(dev), UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            return _mapper.Map<PaDeliveryType>(dev);
        }
        catch (Exception ex)
        {
            return BadRequest(ex.Message);
        }
    }

    [HttpPost]
    [Route("Remove")]
    public ActionResult<DeleteResponse> Remove(GetByIdRequest model)
    {
        var response = new DeleteResponse();
        try
        {
            // Delete's own result decides IsDeleted. A thrown exception is turned into IsDeleted
            // false with an error message, so the caller always gets 200 with a DeleteResponse.
            bool isDeleted = _theSetDelMetManager.Delete(model.Id);
            response.IsDeleted = isDeleted;
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut()
            {
                Action = "Remove",
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)Microsoft.Extensions.Logging.LogLevel.Error,
                Message = ex.Message,
                Request = model.Id,
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
            // The inner exception's message is preferred, so an error wrapped by a data layer
            // reports its underlying cause.
            response.Error = ex.InnerException?.Message ?? ex.Message;
            response.IsDeleted = false;
        }
        return response;
    }
}
