/*
 * Serves mailbox endpoints. Lists, neighbours and lookups come from the view manager
 * IVMailboxManager, while single reads, updates and default-login changes use IMailboxManager;
 * AutoMapper shapes results into PaMailbox. Every action except MailboxLookup first calls
 * CanAccess and returns Forbid when it fails. Both import actions follow the same sequence: load
 * the GetImportMailboxes XML, set the input type and localization, and store it as a temporary
 * TPaUserTemplate under a fresh GUID name. They then call the codebook client, which refers to
 * that template by name, and afterwards remove the template again. Exceptions in the imports are
 * logged, and the action returns null or false.
 */
using AutoMapper;
using Ical.Net;
using Microsoft.AspNetCore.Mvc;
using MimeKit;
using Newtonsoft.Json;
using LanreVex.SelsaVia.Enums;
using LanreVex.WFApi.Contracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;
using System.Xml.Linq;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [Route("api/v2/mailbox")]
    [ApiController]
    public class MailboxV2Controller : ControllerBase
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMailboxManager _mailboxManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IWFApiCodebookClient _codebookClient;
        private readonly ILogger<MailboxV2Controller> _logger;
        private readonly ISessionCache _sessionCache;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly IVMailboxManager _vMailboxManager;
        public MailboxV2Controller(
            IMapper mapper,
            IUnitOfWork unitOfWork,
            IMailboxManager mailboxManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            IWFApiCodebookClient codebookClient,
            ILogger<MailboxV2Controller> logger,
            ISessionCache sessionCache,
            IUserAuthV2Service userAuthService,
            IVMailboxManager vMailboxManager)
        {
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _mailboxManager = mailboxManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _codebookClient = codebookClient;
            _logger = logger;
            _sessionCache = sessionCache;
            _userAuthService = userAuthService;
            _vMailboxManager = vMailboxManager;
        }

        [HttpPost("list")]
        public ActionResult<PagedResult<PaMailbox>> GetMailboxList(MailboxPagedRequest data)
        {
            if (!CanAccess())
                return Forbid();
            // TotalItems is counted on the query before Paginate applies the paging from data. It
            // therefore reports all matches, not the page size: 45 matches with pages of 20 still
            // give TotalItems 45.
            var query = _vMailboxManager.GetMailboxesV2(data);
            return new PagedResult<PaMailbox>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };
        }

        [HttpPost]
        [Route("neighbour")]
        public async Task<ActionResult<PaMailbox>> GetMailboxNeighbour(MailboxNeighbourRequest req)
        {
            if (!CanAccess())
                return Forbid();
            var vMailbox = await _vMailboxManager.GetNeighbourAsync(req.AnQid, req.IsPrevious);
            if (vMailbox == null)
                return Ok(null);
            // The view row is mapped to PaMailbox; a missing neighbour returned 200 with a null
            // body just above.
            var mailbox = _mapper.Map<PaMailbox>(vMailbox);
            return Ok(mailbox);
        }

        [HttpGet("{id}")]
        public ActionResult<PaMailbox> GetMailboxById(int id)
        {
            if (!CanAccess())
                return Forbid();
            // There is no not-found branch here; the manager's result goes straight to the mapper.
            var mailbox = _mailboxManager.GetMailboxById(id);
            return _mapper.Map<PaMailbox>(mailbox);
        }

        [HttpPut]
        public ActionResult<bool> UpdateMailbox(PaMailbox model)
        {
            if (!CanAccess())
                return Forbid();
            // Only Name, ClassificationQid and Subject are copied from the model; other PaMailbox
            // fields sent by the client are ignored.
            var mailbox = _mailboxManager.GetMailboxById(model.AnQid);
            mailbox.AcName = model.Name;
            mailbox.AnClassificationQid = model.ClassificationQid;
            mailbox.AcSubject = model.Subject;
            _mailboxManager.Update(mailbox);
            _unitOfWork.Save();
            return true;
        }

        [HttpPost("default-login/{MailboxId}/{LoginId?}")]
        public ActionResult<bool> SetDefaultMailboxLogin(int MailboxId, int? LoginId)
        {
            if (!CanAccess())
                return Forbid();
            // LoginId is optional in the route and is passed on as null when absent. Save runs
            // only when the manager reports success, so a false result commits nothing in this
            // action.
            var result = _mailboxManager.SetDefaultMailboxLogin(MailboxId, LoginId);
            if (result == false)
                return false;
            _unitOfWork.Save();
            return true;
        }

        [HttpGet("import-mailboxes/{inputType}/{localization}")]
        public async Task<ActionResult<List<ImportMailboxData>>> GetImportMailboxes(int inputType, string localization)
        {
            if (!CanAccess())
                return Forbid();
            try
            {
                // Name of the XML template that XmlHelper.GetXml loads; ImportMailboxes uses the
                // same one.
                string wsxmlfile = @"GetImportMailboxes";

                XDocument doc = XmlHelper.GetXml(wsxmlfile);
                // fTypeInput's ItemIndex receives the input type, and facLocalization's Text
                // receives the localization, with null turned into an empty string.
                doc = XmlHelper.ChangeXML(doc, "fTypeInput", "ItemIndex", inputType.ToString());
                doc = XmlHelper.ChangeXML(doc, "facLocalization", "Text", localization ?? string.Empty);

                // A new GUID gives each call its own template name, which is what the codebook
                // request below looks up through FormTemplateName.
                string uniqueName = Guid.NewGuid().ToString();
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "CodeboksMNMailBoxes",
                    AcName = uniqueName,
                    AnUserId = User.Id(),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + doc.ToString()
                };
                _tPaUserTemplateManager.Create(createTemplateModel);
                // The template must be committed before the client call, because the request
                // refers to it only by uniqueName.
                _unitOfWork.Save();

                var codebookData = await _codebookClient.GetCodeBookImportDataset<ImportMailbox>(User.WFApiData(_sessionCache), new GetImportCodebookDataRequest
                {
                    FormClassName = "TCodeboksMNMailBoxes",
                    FormTemplateName = uniqueName,
                    PrepareForm = true,
                    PrintEngine = false,
                    ReportKey = "bTransferFromWS"
                });
                // The temporary template is removed and that removal is committed once the dataset
                // has come back.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                // A null dataset from the client gives a null result rather than an empty list.
                if (codebookData == null)
                    return null;

                return _mapper.Map<List<ImportMailboxData>>(codebookData);
            }
            catch (Exception ex)
            {
                // The log entry records the route values serialized as JSON and the exception
                // message, then the action returns a null result.
                _logger.LogError(new LogModelOut
                {
                    Action = "GetImportMailboxes",
                    Area = (int)LogAreaEnum.ServicesApi,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelEnum.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(new { inputType, localization }),
                    Status = (int)LogStatusEnum.InProgress,
                    UserName = User.Username()
                });
                return null;
            }
        }

        [HttpPost("import-mailboxes")]
        public async Task<ActionResult<bool>> ImportMailboxes(ImportMailboxesRequest data)
        {
            if (!CanAccess())
                return Forbid();
            try
            {
                string wsxmlfile = @"GetImportMailboxes";
                XDocument doc = XmlHelper.GetXml(wsxmlfile);
                // The template is prepared the same way as in GetImportMailboxes, using the values
                // from the request body.
                doc = XmlHelper.ChangeXML(doc, "fTypeInput", "ItemIndex", data.InputType.ToString());
                doc = XmlHelper.ChangeXML(doc, "facLocalization", "Text", data.Localization ?? string.Empty);

                string uniqueName = Guid.NewGuid().ToString();
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "CodeboksMNMailBoxes",
                    AcName = uniqueName,
                    AnUserId = User.Id(),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + doc.ToString()
                };
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                // The client items are mapped to ImportMailbox and each is cast to ImportCodebook
                // for the import call. ReportKey2 is the only request field that the lookup action
                // does not also set.
                bool result = await _codebookClient.CodeBookImport(User.WFApiData(_sessionCache),
                    new GetImportCodebookDataRequest
                    {
                        FormClassName = "TCodeboksMNMailBoxes",
                        FormTemplateName = uniqueName,
                        PrepareForm = true,
                        PrintEngine = false,
                        ReportKey = "bTransferFromWS",
                        ReportKey2 = "bVirtualToSQL"
                    },
                    _mapper.Map<List<ImportMailbox>>(data.CodebookItems).ConvertAll(x => (ImportCodebook)x));

                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return result;

            }
            catch (Exception ex)
            {
                // This entry also uses the Action label GetImportMailboxes, and it serializes the
                // whole request, including CodebookItems.
                _logger.LogError(new LogModelOut
                {
                    Action = "GetImportMailboxes",
                    Area = (int)LogAreaEnum.ServicesApi,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevelEnum.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusEnum.InProgress,
                    UserName = User.Username()
                });
                return false;
            }
        }

        [HttpGet("mailbox-lookup/{filter?}")]
        public ActionResult<IEnumerable<PaMailbox>> MailboxLookup(string filter)
        {
            // This lookup skips CanAccess. A null query answers 404, otherwise the rows are mapped
            // to a list; filter may be absent from the route.
            var query = _vMailboxManager.GetFiltered(filter);
            return query != null ? _mapper.Map<List<PaMailbox>>(query) : (ActionResult<IEnumerable<PaMailbox>>)NotFound();
        }

        private bool CanAccess()
        {
            // Access needs both HasAnyGranule to be false and CanRead("SIFPROG") to be true; if
            // either check fails, the calling action returns Forbid.
            return _userAuthService.HasAnyGranule() == false && _userAuthService.CanRead("SIFPROG");
        }
    }
}
