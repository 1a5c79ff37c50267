/*
 * Handles mailbox reads, updates, default-login assignment and a two-step import for authorized
 * users. Reads go through the mailbox manager and are mapped or projected to PaMailbox contracts,
 * and writes change entities and then commit through the shared unit of work. Both import actions
 * follow one sequence: load an XML form template, set its input type and localization, store it as
 * a temporary user template under a fresh GUID name, commit, call the codebook client with that
 * name, then remove the template and commit again. Exceptions in the import actions are logged and
 * turned into null or false instead of being rethrown.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class MailboxController : ControllerBase
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMailboxManager _mailboxManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IWFApiMailboxClient _mailboxClient;
        private readonly IWFApiCodebookClient _codebookClient;
        /// <summary>
        /// The logger's category comes from its generic argument, so entries from this controller
        /// appear under AuthenticationController.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;
        private readonly ISessionCache _sessionCache;

        public MailboxController(IMapper mapper, IUnitOfWork unitOfWork, IMailboxManager mailboxManager, ITPaUserTemplateManager tPaUserTemplateManager, IWFApiMailboxClient mailboxClient, IWFApiCodebookClient codebookClient, ILogger<AuthenticationController> logger, ISessionCache sessionCache)
        {
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _mailboxManager = mailboxManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _mailboxClient = mailboxClient;
            _codebookClient = codebookClient;
            _logger = logger;
            _sessionCache = sessionCache;
        }

        [HttpPost]
        [Route("List")]
        public ActionResult<PagedResult<PaMailbox>> GetMailboxList(PagedRequest data)
        {
            // The same filtered query is used twice: once paginated and projected for Items, and
            // once counted in full for TotalItems, so the total ignores paging.
            var mailboxes = _mailboxManager.GetMailboxes(data);
            return new PagedResult<PaMailbox>
            {
                Items = _mapper.ProjectTo<PaMailbox>(mailboxes.Paginate(data)),
                TotalItems = mailboxes.Count()
            };
        }

        [HttpGet]
        [Route("Get/{filter?}")]
        public ActionResult<IEnumerable<PaMailbox>> Get(string filter)
        {
            // The filter route segment is optional, so filter may be null here.
            var mailbox = _mailboxManager.GetFiltered(filter);
            if (mailbox != null)
            {
                return _mapper.Map<List<PaMailbox>>(mailbox);
            }
            else
            {
                return NotFound();
            }
        }

        [HttpGet]
        [Route("{id}")]
        public ActionResult<PaMailbox> GetMailboxById(int id)
        {
            var mailBox = _mailboxManager.GetMailboxById(id);
            return _mapper.Map<PaMailbox>(mailBox);
        }

        [HttpPut]
        public ActionResult<bool> UpdateMailbox(PaMailbox model)
        {
            // Copies only the name, classification and subject from the model onto the loaded
            // entity; every other stored field keeps its value, and nothing is written until Save.
            var mailbox = _mailboxManager.GetMailboxById(model.AnQid); ;
            mailbox.AcName = model.Name;
            mailbox.AnClassificationQid = model.ClassificationQid;
            mailbox.AcSubject = model.Subject;
            _mailboxManager.Update(mailbox);
            _unitOfWork.Save();
            return true;
        }

        [HttpPost]
        [Route("SetDefaultMailboxLogin/{MailboxId}/{LoginId?}")]
        public ActionResult<bool> SetDefaultMailboxLogin(int MailboxId, int? LoginId)
        {
            // When the manager reports false, the action returns false without saving the unit of
            // work.
            var result = _mailboxManager.SetDefaultMailboxLogin(MailboxId, LoginId);
            if (!result)
            {
                return false;
            }
            _unitOfWork.Save();
            return true;
        }

        [HttpGet]
        [Route("GetImportMailboxes/{inputType}/{localization}")]
        public async Task<ActionResult<List<ImportMailboxData>>> GetImportMailboxes(int inputType, string localization)
        {
            try
            {
                // The stored form template is loaded and then edited: the ItemIndex of fTypeInput
                // receives the input type, and the Text of facLocalization receives the
                // localization, with null turned into an empty string.
                var xdoc = XmlHelper.GetXml("GetImportMailboxes");

                xdoc = XmlHelper.ChangeXML(xdoc, "fTypeInput", "ItemIndex", inputType.ToString());
                xdoc = XmlHelper.ChangeXML(xdoc, "facLocalization", "Text", localization ?? string.Empty);

                // A new GUID per request gives each temporary template its own name, so concurrent
                // imports do not share one.
                var templateName = Guid.NewGuid().ToString();

                // The flags are single-character text values, and the serialized XML is stored
                // with an explicit UTF-8 declaration in front of it.
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "CodeboksMNMailBoxes",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xdoc.ToString()
                };
                _tPaUserTemplateManager.Create(createTemplateModel);
                // Saving before the client call commits the template row before the external
                // service is asked to use it by name.
                _unitOfWork.Save();
                var mailboxModels = await _codebookClient.GetCodeBookImportDataset<ImportMailbox>(UserClaimsHelper.WFApiData(User, _sessionCache), new GetImportCodebookDataRequest
                {
                    FormClassName = "TCodeboksMNMailBoxes",
                    FormTemplateName = templateName,
                    PrepareForm = true,
                    PrintEngine = false,
                    ReportKey = "bTransferFromWS"
                });
                // The template only backs this one call, so it is removed and the removal is
                // committed straight away.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();
                // A null dataset from the client yields a null result rather than an empty list.
                if (mailboxModels == null)
                {
                    return null;
                }

                return _mapper.Map<List<ImportMailboxData>>(mailboxModels);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, together with the user, the domain and the
                // serialized inputType and localization.
                this._logger.LogError(new LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(User),
                    Domain = UserClaimsHelper.Domain(User),
                    Action = "GetImportMailboxes",
                    Request = JsonConvert.SerializeObject(new { inputType, localization }),
                    Message = ex.Message,
                    Area = (int)AreaType.WEBSITE,
                    LogLevel = (int)LogLevelType.Error,
                    Status = 0
                });
                return null;
            }
        }

        [HttpPost]
        [Route("ImportMailboxes")]
        public async Task<bool> ImportMailboxes(ImportMailboxesRequest data)
        {
            try
            {
                // Builds the same form template as GetImportMailboxes from the request's input
                // type and localization.
                var xdoc = XmlHelper.GetXml("GetImportMailboxes");

                xdoc = XmlHelper.ChangeXML(xdoc, "fTypeInput", "ItemIndex", data.InputType.ToString());
                xdoc = XmlHelper.ChangeXML(xdoc, "facLocalization", "Text", data.Localization ?? string.Empty);

                var templateName = Guid.NewGuid().ToString();

                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "CodeboksMNMailBoxes",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xdoc.ToString()
                };
                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();
                // Unlike the dataset read, this call sets ReportKey2 and sends the request's
                // items, mapped to ImportMailbox and then converted to ImportCodebook.
                var result = await _codebookClient.CodeBookImport(UserClaimsHelper.WFApiData(User, _sessionCache), new GetImportCodebookDataRequest
                {
                    FormClassName = "TCodeboksMNMailBoxes",
                    FormTemplateName = templateName,
                    PrepareForm = true,
                    PrintEngine = false,
                    ReportKey = "bTransferFromWS",
                    ReportKey2 = "bVirtualToSQL"
                }, this._mapper.Map<List<ImportMailbox>>(data.CodebookItems).ConvertAll(x => (ImportCodebook)x));
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();
                // Returns the client's bool unchanged.
                return result;
            }
            catch (Exception ex)
            {
                // This entry also logs Action as "GetImportMailboxes", so failures from both
                // import actions carry the same action name.
                this._logger.LogError(new LogModelOut()
                {
                    UserName = UserClaimsHelper.Username(User),
                    Domain = UserClaimsHelper.Domain(User),
                    Action = "GetImportMailboxes",
                    Request = JsonConvert.SerializeObject(data),
                    Message = ex.Message,
                    Area = (int)AreaType.WEBSITE,
                    LogLevel = (int)LogLevelType.Error,
                    Status = 0
                });
                return false;
            }
        }
    }
}
