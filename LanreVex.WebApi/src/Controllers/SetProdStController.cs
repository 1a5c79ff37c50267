/*
 * Exposes HTTP endpoints that read and change product-structure rows held by ITHeSetProdStManager,
 * and prints them through a remote printing client. Reads go through GetProdStTree, which is
 * scoped by the caller's user id taken from the claims. Each write action calls a manager method
 * and then _unitOfWork.Save() to commit the pending change. On an exception, a write action logs
 * the request serialized as JSON with the caller's domain and username, then returns 400 with the
 * exception message; Print returns null instead. Printing builds an XML report, stores it as a
 * temporary user template under a random name, has the printing client render it to PDF, and then
 * removes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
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
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action reads the user id, domain or username from User through UserClaimsHelper, so
    /// each request needs an authenticated caller.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class SetProdStController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ITHeSetProdStManager _tHeSetProdStManager;
        private readonly ISetItemTypeManager _setItemTypeManager;
        private readonly ISetItemManager _setItemManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ISessionCache _sessionCache;

        private readonly ILogger<AuthenticationController> _logger;

        public SetProdStController(IOptions<AppSettings> appSettings,
            ITHeSetProdStManager tHeSetProdStManager,
            ISetItemTypeManager setItemTypeManager,
            ISetItemManager setItemManager,
            ITPaSysParamManager tPaSysParamManager,
            ITPaUserTemplateManager tPaUserTemplateManager,
            IWFApiPrintingClient wFApiPrintingClient,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            ISessionCache sessionCache,
            ILogger<AuthenticationController> logger)
        {
            _appSettings = appSettings.Value;
            _tHeSetProdStManager = tHeSetProdStManager;
            _setItemTypeManager = setItemTypeManager;
            _setItemManager = setItemManager;
            _tPaSysParamManager = tPaSysParamManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            _mapper = mapper;
            _logger = logger;
            _sessionCache = sessionCache;
            _unitOfWork = unitOfWork;

        }

        /// <summary>
        /// Returns the structure tree of the given ident for the current user. Each ProdStTree row
        /// is mapped to a view model, and AcSerialNo is then taken from the set item whose AcIdent
        /// equals the row's AcIdentChild.
        /// </summary>
        [HttpGet]
        [Route("Get/{ident}")]
        public ActionResult<List<ProdStTreeViewModel>> Get(string ident)
        {
            List<ProdStTreeViewModel> prodStTreeViewModels = new List<ProdStTreeViewModel>();
            List<ProdStTree> model = _tHeSetProdStManager.GetProdStTree(ident, UserClaimsHelper.Id(User));

            foreach (ProdStTree prodStTree in model)
            {
                ProdStTreeViewModel viewModel = _mapper.Map<ProdStTreeViewModel>(prodStTree);
                // The set-item query runs again for every tree row. If several items share the
                // child ident, FirstOrDefault takes only the first match's serial number.
                THeSetItem item = _setItemManager.Get().FirstOrDefault(x => x.AcIdent == viewModel.AcIdentChild);
                viewModel.AcSerialNo = item.AcSerialNo;
                prodStTreeViewModels.Add(viewModel);
            }

            return prodStTreeViewModels;
        }

        /// <summary>
        /// Maps the request to a THeSetProdSt entity and passes it to the manager's Create. It
        /// saves, then maps the entity returned by Create back to ProdStTree for the response.
        /// </summary>
        [HttpPost]
        [Route("Create")]
        public ActionResult<ProdStTree> Create(ProdStTree data)
        {
            try
            {
                THeSetProdSt model = _tHeSetProdStManager.Create(_mapper.Map<THeSetProdSt>(data));
                _unitOfWork.Save();

                return _mapper.Map<ProdStTree>(model);
            }
            catch (Exception e)
            {
                // The log entry keeps the whole request as JSON next to the exception message, so
                // the failing input can be read back from the log.
                _logger.LogError(new LogModelOut()
                {
                    Action = "Remove",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),

                });

                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Loads the stored row by AnQid and overwrites only quantity, waste quantity, rebate, unit
        /// and note from the request. All other stored fields keep their current values.
        /// </summary>
        [HttpPost]
        [Route("Update")]
        public ActionResult<ProdStTree> Update(ProdStTree data)
        {
            try
            {
                var item = _tHeSetProdStManager.GetById(data.AnQid);
                // Convert.ToDecimal turns a null value into 0. A value it cannot convert throws,
                // and the catch below turns that into a 400 response.
                item.AnQty = Convert.ToDecimal(data.AnQty);
                item.AnWasteQty = Convert.ToDecimal(data.AnWasteQty);
                item.AnRebate = data.AnRebate;
                item.AcUm = data.AcUm;
                item.AcNote = data.AcNote;

                item = _tHeSetProdStManager.Update(item, UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                // After saving, rebuilds the tree for the row's ident and picks the entry with the
                // same AnNo. The response therefore has the tree shape used by Get rather than the
                // raw entity. If no entry matches, FirstOrDefault gives null.
                var model = _tHeSetProdStManager.GetProdStTree(item.AcIdent, UserClaimsHelper.Id(User)).FirstOrDefault(x => x.AnNo == item.AnNo);
                return model;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "Remove",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),

                });

                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Copies the part list of IdentFrom onto IdentTo. The copied rows are numbered from a
        /// starting AnNo placed after the target's current last row.
        /// </summary>
        [HttpPost]
        [Route("Copy")]
        public ActionResult Copy(CopyPartListRequest data)
        {
            try
            {
                var lastModel = _tHeSetProdStManager.GetLastForIdent(data.IdentTo);
                // For example, if the last row of IdentTo has AnNo 10, anNo becomes 12; if IdentTo
                // has no rows yet, the copy starts at 0.
                int anNo = 0;
                if(lastModel != null)
                {
                    anNo = lastModel.AnNo + 2;
                }

                // CopyMethod is passed through unchanged, so how it is interpreted is decided
                // inside the manager.
                _tHeSetProdStManager.CopyPartList(data.IdentFrom, data.IdentTo, anNo, data.CopyMethod);
                _unitOfWork.Save();

                return Ok();
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "Copy",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),

                });

                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Removes the structure row with the given Id and saves. On success the response is an
        /// empty 200 even though the declared result type is a list.
        /// </summary>
        [HttpGet]
        [Route("Delete")]
        public ActionResult<List<ProdStTree>> Delete(GetByIdRequest data)
        {
            try
            {
                _tHeSetProdStManager.Delete(data.Id);
                _unitOfWork.Save();

                return Ok();
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "Delete",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),

                });

                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Removes a row addressed by its key and position number (AcKey, AnNo) rather than by a
        /// single id, then saves.
        /// </summary>
        [HttpPost]
        [Route("DeletePosition")]
        public ActionResult<List<ProdStTree>> DeletePosition(InvoiceItemRemoveData data)
        {
            try
            {
                _tHeSetProdStManager.DeletePosition(data.AcKey, data.AnNo);
                _unitOfWork.Save();

                return Ok();
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "Delete",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),

                });

                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Returns the printing client's response, or null when any step throws. Callers must
        /// therefore treat null as a failure.
        /// </summary>
        [HttpPost]
        [Route("Print")]
        public async Task<WFApi.Contracts.PrintingErrorResponse> Print(PartListPrintRequest data)
        {
            try
            {
                // Collects every non-empty AcSetOfItem of the set item types. They are joined with
                // semicolons and written into the report template below.
                List<string> models = _setItemTypeManager.Get()
                    .Where(x => !String.IsNullOrEmpty(x.AcSetOfItem))
                    .Select(s => s.AcSetOfItem).ToList();

                XDocument report = XmlHelper.GetXml("PartListTemplate");
                // Writes the report key into the template with an RPT_ prefix, while the printing
                // request below receives the bare ReportType.
                report = XmlHelper.ChangeXML(report, "fVrsta", "GetReport", "RPT_" + data.ReportType);
                report = XmlHelper.ChangeXML(report, "fVrstaMS", "GetWhereComa", models != null ? string.Join(";", models) : string.Empty);
                report = XmlHelper.ChangeXML(report, "fIdent", "Text", data.Ident ?? string.Empty);
                // The server's current date, written as two-digit day, two-digit month and
                // four-digit year, separated by dots and spaces.
                report = XmlHelper.ChangeXML(report, "fDatum", "EditValue", DateTime.Now.ToString("dd. MM. yyyy"));

                // A new GUID gives the template a unique name, so two prints by the same user do
                // not collide. The same name is later passed as FormTemplateName to select this
                // template.
                string templateName = Guid.NewGuid().ToString();
                // XDocument.ToString() leaves out the XML declaration, which is why AcValue
                // prepends one by hand.
                TPaUserTemplate createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "SifMSIzpis",
                    AcName = templateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + report.ToString()
                };

                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                _tPaUserTemplateManager.Create(createTemplateModel);
                // The template is saved before GetPrint is awaited, so it is already stored when
                // the request naming it is sent.
                _unitOfWork.Save();

                var printResult = await _wFApiPrintingClient.GetPrint(
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    new WFApi.Contracts.PrintingRequest
                    {
                        FormClassName = "TSifMSIzpis",
                        ReportKey = data.ReportType,
                        ExportExt = ".pdf",
                        FormTemplateName = templateName
                    }
                    );

                // Removes the temporary template once printing returns. If GetPrint throws, this
                // step is skipped and the template stays stored.
                _tPaUserTemplateManager.Remove(createTemplateModel);
                _unitOfWork.Save();

                return printResult;
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "Print",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),
                });

                return null;
            }
        }
    }
}
