/*
 * Exposes CRUD endpoints for document texts and lists the texts linked to a document type. Results
 * are mapped between PaDocText and THeSetDocText with AutoMapper. Create and Update stage changes
 * through the text manager and commit them with the unit of work's Save. Remove reports failures
 * inside a DeleteResponse and logs them. The lookup by document type queries a separate link
 * manager rather than the text manager.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class DocTextController : ControllerBase
{
    private readonly AppSettings _appSettings;
    private readonly IDocTextManager _docTextManager;
    private readonly ITPaSetDocTypeTextManager _tPaSetDocTypeTextManager;

    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ILogger<AuthenticationController> _logger;

    public DocTextController(IOptions<AppSettings> appSettings,
        IDocTextManager docTextManager,
        ITPaSetDocTypeTextManager tPaSetDocTypeTextManager,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        ILogger<AuthenticationController> logger)
    {
        _appSettings = appSettings.Value;
        _docTextManager = docTextManager;
        _tPaSetDocTypeTextManager = tPaSetDocTypeTextManager;

        _mapper = mapper;
        _unitOfWork = unitOfWork;
        _logger = logger;
    }

    [HttpGet]
    public ActionResult<IEnumerable<PaDocText>> Get()
    {
        // The texts are read without tracking because they are only mapped; a null result gives
        // 404.
        var docText = _docTextManager.Get().AsNoTracking();
        if (docText != null)
        {
            return _mapper.Map<List<PaDocText>>(docText);
        }
        else
        {
            return NotFound();
        }
    }

    [HttpGet]
    [Route("GetFiltered/{search?}")]
    public ActionResult<IEnumerable<PaDocText>> GetFiltered(string search = "")
    {
        // Only a null result gives 404; an empty match maps to an empty list.
        var docTexts = _docTextManager.GetFiltered(search);
        if (docTexts != null)
        {
            return _mapper.Map<List<PaDocText>>(docTexts);
        }
        else
        {
            return NotFound();
        }
    }

    [HttpGet]
    [Route("GetById/{id}")]
    public ActionResult<PaDocText> GetById(String id)
    {
        // Lookup is by the string key; an unknown key yields null and so 404.
        var docText = _docTextManager.GetById(id);
        if (docText != null)
        {
            return _mapper.Map<PaDocText>(docText);
        }
        else
        {
            return NotFound();
        }
    }

    /// <summary>
    /// As the delivery-type list, TotalItems counts the filtered texts and Items holds the page.
    /// </summary>
    [HttpPost]
    [Route("GetList")]
    public PagedResult<PaDocText> GetList(PagedRequest data)
    {
        var docTexts = _docTextManager.GetList(data);
        var result = new PagedResult<PaDocText>
        {
            TotalItems = docTexts.Count(),
            Items = _mapper.ProjectTo<PaDocText>(docTexts.Paginate(data))
        };

        return result;
    }

    /// <summary>
    /// The manager only stages the new row; Save persists it, and any failure returns 400 with the
    /// exception message.
    /// </summary>
    [HttpPost]
    public ActionResult<string> Create(PaDocText docText)
    {
        try
        {
            // insert record
            var doc = _docTextManager.Create(_mapper.Map<WebApiDomain.Models.THeSetDocText>(docText));

            _unitOfWork.Save();
            // The response body is the new text's Acstatement key.
            return doc.Acstatement;
        }
        catch (Exception ex)
        {
            return BadRequest(ex.Message);
        }
    }

    [HttpPost]
    [Route("Update")]
    public ActionResult<PaDocText> Update(PaDocText docText)
    {
        try
        {
            // update record
            var doc = _docTextManager.GetById(docText.Statement);
            doc.Acname = docText.Name;
            doc.AcDesc = docText.Description;
            doc.AcActive = docText.Active;

            // Update receives a freshly mapped copy and the claims user Id, and its result is what
            // gets returned.
            doc = _docTextManager.Update(_mapper.Map<WebApiDomain.Models.THeSetDocText>(doc), UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            return _mapper.Map<PaDocText>(doc);
        }
        catch (Exception ex)
        {
            return BadRequest(ex.Message);
        }
    }

    [HttpGet]
    [Route("GetByDocType/{docType}")]
    public ActionResult<List<PaDocText>> GetByDocType(string docType)
    {
        // The link rows are filtered to the exact docType and projected straight to PaDocText. No
        // match returns an empty list, never 404.
        return _mapper.ProjectTo<PaDocText>(_tPaSetDocTypeTextManager.Get().Where(x => x.AcDocType == docType).AsNoTracking()).ToList();
    }

    [HttpPost]
    [Route("Remove")]
    public ActionResult<DeleteResponse> Remove(GetByIdRequest model)
    {
        var response = new DeleteResponse();
        try
        {
            // A thrown exception is turned into IsDeleted false with an error message, so the
            // caller always gets a DeleteResponse.
            bool isDeleted = _docTextManager.Delete(model.Id);
            response.IsDeleted = isDeleted;
        }
        catch (Exception ex)
        {
            _logger.LogError(new LogModelOut()
            {
                Action = "Remove",
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = ex.Message,
                Request = model.Id,
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
            // The inner exception's message is preferred, so a wrapped error reports its
            // underlying cause.
            response.Error = ex.InnerException?.Message ?? ex.Message;
            response.IsDeleted = false;
        }
        return response;
    }
}
