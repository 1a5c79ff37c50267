/*
 * Serves classification records over HTTP. Read actions ask IClassificationManager for domain
 * entities and map them with AutoMapper to the Classification or lookup contracts, answering
 * NotFound when the manager returns null. The two import actions work in a fixed order: they fill
 * a stored XML form, save it as a temporary user template under a fresh GUID name, call the
 * workflow codebook client with that name, then remove the template and save again. Create and
 * Update go through the manager and commit with the unit of work.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IUnitOfWork = LanreVex.WebApiDomain.IUnitOfWork;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Authorize sits on the class, so every action below requires an authenticated user.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class ClassificationController : ControllerBase
    {
        private readonly IClassificationManager _classificataionManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IWFApiCodebookClient _codebookClient;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// ILogger&lt;T&gt; takes its category from the type argument, so entries written here are
        /// grouped under AuthenticationController, not this controller.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;
        private readonly ISessionCache _sessionCache;

        public ClassificationController(IClassificationManager classificataionManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            IWFApiCodebookClient codebookClient,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            ILogger<AuthenticationController> logger,
            ISessionCache sessionCache)
        {
            _classificataionManager = classificataionManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _codebookClient = codebookClient;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _sessionCache = sessionCache;
        }

        [HttpGet]
        [Route("Get/{filter?}")]
        public ActionResult<IEnumerable<Classification>> Get(string filter)
        {
            // The route segment is optional, so filter is null when it is left out. A null result
            // gives 404, while an empty collection gives 200 with an empty list.
            var classifications = _classificataionManager.GetClassifications(filter);

            if (classifications != null)
            {
                return _mapper.Map<List<Classification>>(classifications);
            }

            return NotFound();
        }

        [HttpGet]
        [Route("GetByType/{type}")]
        public ActionResult<Classification> GetByType(string type)
        {
            var classification = _classificataionManager.GetByType(type);

            if (classification != null)
            {
                return _mapper.Map<Classification>(classification);
            }

            return NotFound();
        }

        [HttpPost]
        [Route("GetTableData")]
        public ActionResult<PagedResult<Classification>> Get(PagedRequest data)
        {
            // Get returns a query that is used three times: by Any, by Count and by Paginate.
            var classifications = _classificataionManager.Get(data);

            // An empty result gives 404 instead of a page with zero items.
            if (classifications != null && classifications.Any())
            {
                // TotalItems counts the whole result before Paginate narrows it, so the client can
                // work out the number of pages.
                var result = new PagedResult<Classification>
                {
                    TotalItems = classifications.Count(),
                    Items = _mapper.ProjectTo<Classification>(classifications.Paginate(data))
                };

                return result;
            }

            return NotFound();
        }

        [HttpGet("lookup-items")]
        public ActionResult<IEnumerable<ClassificationLookupItemsResult>> GetClassificationsWithFilter(string searchTerm)
        {
            // Unlike the other read actions, this one has no null check, and an empty match
            // returns an empty list with 200.
            var classifications = _classificataionManager.GetClassificationsWithFilter(searchTerm);

            var classificationsResult =
                classifications.Select(x => new ClassificationLookupItemsResult
                {
                    Qid = x.AnQid,
                    TypeDesc = x.AcTypeDesc,
                    Type = x.AcType
                }).ToList();

            return classificationsResult;
        }

        [HttpPost]
        [Route("GetFiltered")]
        public ActionResult<IEnumerable<Classification>> GetFiltered(SearchRequest data)
        {
            var classifications = _classificataionManager.GetFilteredClassifications(data.Search);

            if (classifications != null)
            {
                return _mapper.Map<List<Classification>>(classifications);
            }

            return NotFound();
        }

        [HttpPost]
        [Route("GetImportClassifications")]
        public async Task<ActionResult<ImportClassificationResponse>> GetImportClassifications(ClassificationImportRequest data)
        {
            try
            {
                // Each ChangeXML call passes a component name, a property name and a request
                // value. Null strings become empty, and a null Type becomes "0".
                var xml = XmlHelper.GetXml("GetImportClassifications");

                xml = XmlHelper.ChangeXML(xml, "facID", "Text", data.Group ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "facLocalization", "Text", data.Loc ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "facType", "Text", data.Code ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "facTypeDesc", "Text", data.Desc ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fTypeInput", "ItemIndex", data.Type ?? "0");

                // A new GUID for each call gives every request its own template name, so
                // simultaneous imports by the same user do not reuse a name.
                var templateName = Guid.NewGuid().ToString();

                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "CodeBooksSetClassification",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString()
                };

                _tPaUserTemplateManager.Create(createTemplateModel);

                // The template is saved before the client call because the request refers to it
                // only by FormTemplateName.
                _unitOfWork.Save();

                var result = await _codebookClient.GetCodeBookImport<GetImportClassificationResponse>(UserClaimsHelper.WFApiData(User, _sessionCache), new GetImportCodebookDataRequest
                {
                    FormClassName = "TCodeBooksSetClassification",
                    FormTemplateName = templateName,
                    PrepareForm = true,
                    PrintEngine = false,
                    ReportKey = "bTransferFromWS"
                });

                // The template is only needed for the call, so it is removed and the removal
                // committed before the result is mapped.
                _tPaUserTemplateManager.Remove(createTemplateModel);

                _unitOfWork.Save();

                if (result == null)
                {
                    return null;
                }
                else
                {
                    return _mapper.Map<ImportClassificationResponse>(result);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the XML, template, save or client steps is logged as a
                // LogModelOut with the serialized request, and the action returns 400.
                _logger.LogError(new LogModelOut
                {
                    Action = nameof(GetImportClassifications),
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });

                return BadRequest();
            }
        }

        [HttpPost]
        [Route("ImportClassifications")]
        public async Task<bool> ImportClassifications(ClassificationImportRequest data)
        {
            try
            {
                // Builds and stores the template exactly as GetImportClassifications does, but
                // hands the client a list of items to import.
                var xml = XmlHelper.GetXml("GetImportClassifications");

                xml = XmlHelper.ChangeXML(xml, "facID", "Text", data.Group ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "facLocalization", "Text", data.Loc ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "facType", "Text", data.Code ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "facTypeDesc", "Text", data.Desc ?? string.Empty);
                xml = XmlHelper.ChangeXML(xml, "fTypeInput", "ItemIndex", data.Type ?? "0");

                var templateName = Guid.NewGuid().ToString();

                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "CodeBooksSetClassification",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml.ToString()
                };

                _tPaUserTemplateManager.Create(createTemplateModel);

                _unitOfWork.Save();

                // This request also sets ReportKey2 and passes the request's CodebookItems. They
                // are mapped to ClassificationImport and cast one by one to ImportCodebook to
                // match the client's list type. The client's boolean is returned as is.
                var result = await _codebookClient.CodeBookImport(UserClaimsHelper.WFApiData(User, _sessionCache),
                    new GetImportCodebookDataRequest
                    {
                        FormClassName = "TCodeBooksSetClassification",
                        FormTemplateName = templateName,
                        PrepareForm = true,
                        PrintEngine = false,
                        ReportKey = "bTransferFromWS",
                        ReportKey2 = "bVirtualToSQL"
                    }, _mapper.Map<List<ClassificationImport>>(data.CodebookItems).ConvertAll(x => (ImportCodebook)x));

                _tPaUserTemplateManager.Remove(createTemplateModel);

                _unitOfWork.Save();

                return result;
            }
            catch (Exception ex)
            {
                // Failures are logged the same way, but this action reports them as false, not as
                // an HTTP error status.
                _logger.LogError(new LogModelOut
                {
                    Action = nameof(ImportClassifications),
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });

                return false;
            }
        }

        [HttpPost]
        [Route("Update")]
        public ActionResult<Classification> Update(Classification classif)
        {
            try
            {
                // Loads the stored entity and copies only the listed fields onto it. Any field not
                // listed keeps its stored value whatever the request sends.
                var classification = _classificataionManager.GetById(classif.AnQid);
                classification.AcType = classif.AcType;
                classification.AcTypeDesc = classif.AcTypeDesc;
                classification.AcDocKind = classif.AcDocKind;
                classification.AnValidValue = classif.AnValidValue;
                classification.AcValidType = classif.AcValidType;
                classification.AnClerk = classif.AnClerk;
                classification.AnTopId = classif.AnTopId;
                classification.AnEscalation = classif.AnEscalation;
                classification.AnWorkflowId = classif.AnWorkflowId;
                classification.AnStorageQid = classif.AnStorageQid;
                classification.AcNote = classif.AcNote;

                // The entity returned by Update replaces the local one, so the response shows what
                // the manager returned, mapped after Save commits it.
                classification = _classificataionManager.Update(classification, UserClaimsHelper.Id(User));

                _unitOfWork.Save();

                return _mapper.Map<Classification>(classification);
            }
            catch (Exception ex)
            {
                // Any exception during lookup, copying, update or save returns 400, and nothing is
                // logged.
                return BadRequest();
            }
        }

        [HttpPost]
        [Route("Create")]
        public ActionResult<Classification> Create(Classification classif)
        {
            try
            {
                // The contract is mapped to the TMnSetClassification entity. The response maps the
                // entity that Create returned, after Save.
                var classification = _classificataionManager.Create(_mapper.Map<TMnSetClassification>(classif));

                _unitOfWork.Save();
                return _mapper.Map<Classification>(classification);
            }
            catch (Exception ex)
            {
                return BadRequest();
            }
        }

        [HttpPost]
        [Route("Lookup")]
        public ActionResult<IEnumerable<ClassificationLookupItemsResult>> Lookup(SearchRequest data)
        {
            // Same null-to-404 pattern as Get, using the lookup contract.
            var classifications = _classificataionManager.Lookup(data.Search);

            if (classifications != null)
            {
                return _mapper.Map<List<ClassificationLookupItemsResult>>(classifications);
            }

            return NotFound();
        }

        [HttpGet]
        [Route("GetAuth/{filter?}")]
        public ActionResult<IEnumerable<ClassificationLookupItemsResult>> GetAuth(string filter)
        {
            // Same pattern as Lookup, but the manager's GetClassificationsAuth chooses the rows,
            // and the route segment is optional.
            var classifications = _classificataionManager.GetClassificationsAuth(filter);

            if (classifications != null)
            {
                return _mapper.Map<List<ClassificationLookupItemsResult>>(classifications);
            }

            return NotFound();
        }
    }
}
