/*
 * Serves the v2 mailbox endpoints: a paged list, a neighbour lookup, fetch by id, an update,
 * setting a default login, an import preview, the import itself and a filtered lookup. Each action
 * first calls CanAccess and returns Forbid when it fails. Reads go through IMailboxManager and are
 * mapped to PaMailbox with AutoMapper, while writes are committed by IUnitOfWork.Save. Both import
 * actions fill in an XML from XmlHelper, save it as a temporary user template under a fresh GUID
 * name, pass that name to the codebook client, then remove the template and save again.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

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
        /// <summary>
        /// Used only by the two import actions.
        /// </summary>
        private readonly IWFApiCodebookClient _codebookClient;
        private readonly ILogger<MailboxV2Controller> _logger;
        /// <summary>
        /// Read only when UserClaimsHelper.WFApiData builds the credentials for the codebook
        /// client.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        private readonly IUserAuthV2Service _userAuthService;

        public MailboxV2Controller(
            IMapper mapper,
            IUnitOfWork unitOfWork,
            IMailboxManager mailboxManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            IWFApiCodebookClient codebookClient,
            ILogger<MailboxV2Controller> logger,
            ISessionCache sessionCache,
            IUserAuthV2Service userAuthService)
        {
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _mailboxManager = mailboxManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _codebookClient = codebookClient;
            _logger = logger;
            _sessionCache = sessionCache;
            _userAuthService = userAuthService;
        }

        [HttpPost("list")]
        public ActionResult<PagedResult<PaMailbox>> GetMailboxList(MailboxPagedRequest data)
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // TotalItems counts the whole filtered set, taken before Paginate narrows it to the
            // requested page. For example, 45 matches give TotalItems 45 even though Items holds
            // only one page. ProjectTo maps inside the query rather than after loading entities.
            var mailboxes = _mailboxManager.GetMailboxesV2(data);
            return new PagedResult<PaMailbox>()
            {
                TotalItems = mailboxes.Count(),
                Items = _mapper
                    .ProjectTo<PaMailbox>(mailboxes.Paginate(data)),
            };
        }


        [HttpPost]
        [Route("neighbour")]
        public async Task<ActionResult<PaMailbox>> GetMailboxNeighbour(MailboxNeighbourRequest req)
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            TMnMailbox result = await _mailboxManager.GetNeighbourAsync(req.AnQid, req.IsPrevious);
            // When no neighbour is found the client gets 200 with a null body, not NotFound.
            if (result is null)
            {
                return Ok(null);
            }
            PaMailbox output = _mapper.Map<PaMailbox>(result);

            return Ok(output);
        }

        [HttpGet("{id}")]
        public ActionResult<PaMailbox> GetMailboxById(int id)
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            var mailbox = _mailboxManager.GetMailboxById(id);
            return _mapper.Map<PaMailbox>(mailbox);
        }

        [HttpPut]
        public ActionResult<bool> UpdateMailbox([FromBody] PaMailbox model)
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // Only name, classification and subject are copied from the model. Every other column
            // of the loaded entity keeps its stored value.
            var mailbox = _mailboxManager.GetMailboxById(model.AnQid);

            mailbox.AcName = model.Name;
            mailbox.AnClassificationQid = model.ClassificationQid;
            mailbox.AcSubject = model.Subject;

            _mailboxManager.Update(mailbox);
            // Update alone does not persist; the change is committed only by this Save.
            _unitOfWork.Save();

            return true;
        }

        [HttpPost("default-login/{MailboxId}/{LoginId?}")]
        public ActionResult<bool> SetDefaultMailboxLogin(int MailboxId, int? LoginId)
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // When LoginId is left out of the route it arrives as null. A false result returns
            // without calling Save, so nothing is committed.
            var result = _mailboxManager.SetDefaultMailboxLogin(MailboxId, LoginId);

            if (!result)
                return false;

            _unitOfWork.Save();
            return true;
        }

        [HttpGet("import-mailboxes/{inputType}/{localization}")]
        public async Task<ActionResult<List<ImportMailboxData>>> GetImportMailboxes(int inputType, string localization)
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            try
            {
                // The two ChangeXML calls set the fTypeInput element's ItemIndex to the input type
                // and the facLocalization element's Text to the localization. A null localization
                // is written as an empty string.
                var xml = XmlHelper.GetXml("GetImportMailboxes");
                xml = XmlHelper.ChangeXML(xml, $"fTypeInput", "ItemIndex", inputType.ToString());
                xml = XmlHelper.ChangeXML(xml, $"facLocalization", "Text", localization ?? string.Empty);



                // A new GUID per request gives the template a name that no other request's
                // template shares. This name is the only link between the saved template and the
                // codebook call below.
                var templateName = Guid.NewGuid().ToString();
                // The flags are stored as "T"/"F" strings. AcValue holds the edited XML with an
                // XML declaration put in front of it.
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = $"CodeboksMNMailBoxes",
                    AcName =  templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = @"<?xml version=""1.0"" encoding=""UTF-8""?>" + xml.ToString()
                };

                _tPaUserTemplateManager.Create(createTemplateModel);
                // Saved before the client call, so the template row exists when the request names
                // it through FormTemplateName.
                _unitOfWork.Save();

                // Requests the preview dataset for the TCodeboksMNMailBoxes form. PrepareForm is
                // on, PrintEngine is off and only the bTransferFromWS report key is sent.
                var response = await _codebookClient.GetCodeBookImportDataset<WFApi.Contracts.ImportMailbox>(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.GetImportCodebookDataRequest()
                {
                    FormClassName = "TCodeboksMNMailBoxes",
                    FormTemplateName = templateName,
                    PrepareForm = true,
                    PrintEngine = false,
                    ReportKey = "bTransferFromWS"
                });

                // Removal and its Save run only after the client call returns. An exception thrown
                // before this point goes straight to the catch block.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                if (response is null)
                {
                    // A null client response yields the same null result that the catch block
                    // returns after an error.
                    return null;
                }

                return _mapper.Map<List<ImportMailboxData>>(response);
            }
            catch (Exception e)
            {
                // Logs the exception message together with the serialized inputType and
                // localization, tagged with the user's domain and username.
                _logger.LogError(new LogModelOut
                {
                    Action = "GetImportMailboxes",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(new { inputType, localization }),
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });

                return null;
            }
        }


        [HttpPost("import-mailboxes")]
        public async Task<ActionResult<bool>> ImportMailboxes(ImportMailboxesRequest data)
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            try
            {
                var xml = XmlHelper.GetXml("GetImportMailboxes");
                xml = XmlHelper.ChangeXML(xml, $"fTypeInput", "ItemIndex", data.InputType.ToString());
                xml = XmlHelper.ChangeXML(xml, $"facLocalization", "Text", data.Localization ?? string.Empty);



                var templateName = Guid.NewGuid().ToString();
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = $"CodeboksMNMailBoxes",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = @"<?xml version=""1.0"" encoding=""UTF-8""?>" + xml.ToString()
                };

                _tPaUserTemplateManager.Create(createTemplateModel);
                _unitOfWork.Save();

                // Posted items are mapped to WFApi ImportMailbox objects and then cast to
                // ImportCodebook, the element type CodeBookImport takes.
                var codebookItems = _mapper.Map<List<WFApi.Contracts.ImportMailbox>>(data.CodebookItems);
                // Unlike the preview call, this one also sends ReportKey2 "bVirtualToSQL", and it
                // returns the client's boolean result unchanged.
                var response = await _codebookClient.CodeBookImport(UserClaimsHelper.WFApiData(User, _sessionCache), new WFApi.Contracts.GetImportCodebookDataRequest()
                {
                    FormClassName = "TCodeboksMNMailBoxes",
                    FormTemplateName = templateName,
                    PrepareForm = true,
                    PrintEngine = false,
                    ReportKey = "bTransferFromWS",
                    ReportKey2 = "bVirtualToSQL",
                },
                codebookItems.ConvertAll(x => (WFApi.Contracts.ImportCodebook)x));

                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return response;
            }
            catch (Exception e)
            {
                // The whole request, codebook items included, is serialized into the log. The
                // action then returns false, the same value a failed import from the client would
                // give.
                _logger.LogError(new LogModelOut
                {
                    Action = "GetImportMailboxes",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevelType.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.New,
                    UserName = UserClaimsHelper.Username(User)
                });

                return false;
            }
        }

        [HttpGet("mailbox-lookup/{filter?}")]
        public ActionResult<IEnumerable<PaMailbox>> MailboxLookup(string filter)
        {
            if (!CanAccess())
            {
                return Forbid();
            }

            // An omitted filter segment arrives as null and is passed to GetFiltered as is.
            var mailboxes = _mailboxManager.GetFiltered(filter);

            // An empty but non-null result still returns an empty list; NotFound is sent only when
            // the manager returns null.
            if (mailboxes != null)
                return _mapper.Map<List<PaMailbox>>(mailboxes);

            return NotFound();
        }

        /// <summary>
        /// Access needs both conditions: the user holds no granule and has read rights on
        /// "SIFPROG". A user who can read "SIFPROG" but has any granule is still refused.
        /// </summary>
        private bool CanAccess()
        {
            return !_userAuthService.HasAnyGranule()
                && _userAuthService.CanRead("SIFPROG");
        }
    }
}
