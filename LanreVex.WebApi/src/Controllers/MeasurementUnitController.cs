/*
 * Serves read, create, update and delete endpoints for measurement units. Managers return domain
 * entities or queries, and AutoMapper converts between them and PaMeasurementUnit. Create and
 * Update commit through the unit of work only after the manager call succeeds. Create and Update
 * turn failures into 400 responses. Remove logs the error and reports it in its own response body.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class MeasurementUnitController : ControllerBase
{
    private readonly AppSettings _appSettings;
    private readonly IMeasurementUnitManager _measurementUnitManager;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ILogger<AuthenticationController> _logger;
   
    public MeasurementUnitController(IOptions<AppSettings> appSettings, IMeasurementUnitManager measurementUnitManager, IMapper mapper, IUnitOfWork unitOfWork, ILogger<AuthenticationController> logger)
    {
        _appSettings = appSettings.Value;
        _measurementUnitManager = measurementUnitManager;
        _mapper = mapper;
        _logger = logger;
        _unitOfWork = unitOfWork;
    }
    
    [HttpPost]
    [Route("Get")]
    public PagedResult<PaMeasurementUnit> Get(PagedRequest data)
    {
        // The manager's query is counted before paging, so TotalItems is the full match count
        // while Items holds only the page chosen by Paginate. ProjectTo applies the mapping as
        // part of that query.
        var results = _measurementUnitManager.Get(data);

        return new PagedResult<PaMeasurementUnit>
        {
            TotalItems = results.Count(),
            Items = _mapper.ProjectTo<PaMeasurementUnit>(results.Paginate(data))
        };
    }
    
    [HttpGet]
    [Route("GetMeasurementUnitsForDropdown")]
    public ActionResult<IEnumerable<PaMeasurementUnit>> GetMeasurementUnitsForDropdown()
    {
        var results = _measurementUnitManager.GetUnitsForDropdown();

        // A null result from the manager gives 404; an empty collection still returns an empty
        // list.
        if (results is null) return NotFound();

        return _mapper.ProjectTo<PaMeasurementUnit>(results).ToList();
    }
      
    [HttpGet]
    [Route("GetFiltered/{search?}")]
    public ActionResult<IEnumerable<PaMeasurementUnit>> GetFiltered(string search = "")
    {
        var results = _measurementUnitManager.GetFiltered(search);

        if (results is null) return NotFound();

        return _mapper.Map<List<PaMeasurementUnit>>(results);
    }
    
    [HttpPost]
    [Route("Create")]
    public ActionResult<PaMeasurementUnit> Create(PaMeasurementUnit paSetItem)
    {
        // Create and Save share one try block, so a failure in mapping, creation or the save all
        // become a 400 carrying the exception's message.
        try
        {
            var model = _mapper.Map<THeSetUm>(paSetItem);
            var result = _measurementUnitManager.Create(model);
            _unitOfWork.Save();
            
            return _mapper.Map<PaMeasurementUnit>(result);
        }
        catch (Exception ex)
        {
            return BadRequest(ex.Message);
        }
    }
    
    [HttpPost]
    [Route("Update")]
    public ActionResult<PaMeasurementUnit> Update(PaMeasurementUnit paSetItem)
    {
        try
        {
            // Only name and inter code are copied onto the stored entity, so other request fields
            // are ignored. The caller's id from the claims goes to the manager. If GetById returns
            // null, setting AcName throws and the catch returns a 400.
            var model = _measurementUnitManager.GetById(paSetItem.Id);
            model.AcName = paSetItem.Name;
            model.AcInterUm = paSetItem.InterCode;
            var result = _measurementUnitManager.Update(model, UserClaimsHelper.Id(User));
            // Save runs only after Update succeeds, so a failed update commits nothing.
            _unitOfWork.Save();
            
            return _mapper.Map<PaMeasurementUnit>(result);
        }
        catch (Exception ex)
        {
            return BadRequest(ex.Message);
        }
    }
    
    [HttpGet]
    [Route("{id}")]
    public ActionResult<PaMeasurementUnit> Get(string id)
    {
        // A missing id gives 404 instead of mapping null.
        var item = _measurementUnitManager.GetById(id);
        if (item is null)
        {
            return NotFound();
        }
        return _mapper.Map<PaMeasurementUnit>(item);
    }
    
    [HttpPost]
    [Route("Remove")]
    public ActionResult<DeleteResponse> Remove(GetByIdRequest model)
    {
        var result = new DeleteResponse();

        try
        {
            // IsDeleted is whatever the manager's Delete reports for this id.
            result.IsDeleted = _measurementUnitManager.Delete(model.Id);
        }
        catch (Exception ex)
        {
            // The log entry records the action, id, domain and username with Status 0, so failed
            // removals can be traced per user.
            _logger.LogError(new LogModelOut
            {
                Action = "Remove",
                Area = (int)LogAreaType.API,
                LogLevel = (int)LogLevel.Error,
                Domain = UserClaimsHelper.Domain(User),
                Message = ex.Message,
                Request = model.Id,
                Status = 0, 
                UserName = UserClaimsHelper.Username(User)
                
            });
            // The inner exception's message is preferred when present. The action still returns
            // 200, with IsDeleted false and the error in the body.
            result.Error = ex.InnerException?.Message ?? ex.Message;
            result.IsDeleted = false;
        }

        return result;
    }
}
