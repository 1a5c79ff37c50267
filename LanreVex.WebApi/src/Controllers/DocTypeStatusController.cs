/*
 * Returns document-type statuses in three ways: for one document type, for DMS, and for orders
 * filtered by a type. Each action passes its argument to the status manager and maps the result to
 * PaDocTypeStatus contracts with AutoMapper. The first two return 404 when the manager gives null.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class DocTypeStatusController : ControllerBase
{
    private readonly AppSettings _appSettings;
    private readonly IDocTypeStatusManager _docTypeStatusManager;

    private readonly IMapper _mapper;

    public DocTypeStatusController(IOptions<AppSettings> appSettings,
        IDocTypeStatusManager docTypeStatusManager,
        IMapper mapper)
    {
        _appSettings = appSettings.Value;
        _docTypeStatusManager = docTypeStatusManager;

        _mapper = mapper;
    }

    [HttpGet]
    [Route("{docType}")]
    public ActionResult<IEnumerable<PaDocTypeStatus>> Get(string docType)
    {
        // docType comes from the route segment; an empty result still maps to an empty list rather
        // than 404.
        var docTypeStatuss = _docTypeStatusManager.Get(docType);
        if (docTypeStatuss != null)
        {
            return _mapper.Map<List<PaDocTypeStatus>>(docTypeStatuss);
        }
        else
        {
            return NotFound();
        }
    }

    [HttpGet]
    [Route("GetForDMS")]
    public ActionResult<IEnumerable<PaDocTypeStatus>> GetForDMS()
    {
        // Takes no input; which statuses count as DMS ones is decided by the manager.
        var docTypeStatuss = _docTypeStatusManager.GetForDMS();
        if (docTypeStatuss != null)
        {
            return _mapper.Map<List<PaDocTypeStatus>>(docTypeStatuss);
        }
        else
        {
            return NotFound();
        }
    }

    [HttpGet("get-for-orders")]
    public ActionResult<IEnumerable<PaDocTypeStatus>> GetForOrders(string type)
    {
        // type is bound from the query string. Unlike the other actions there is no null check, so
        // the manager's result is mapped as is.
        var docTypeStatus = _docTypeStatusManager.GetForOrders(type);
        return _mapper.Map<List<PaDocTypeStatus>>(docTypeStatus);
    }
}
