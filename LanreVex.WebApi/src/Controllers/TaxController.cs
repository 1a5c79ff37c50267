/*
 * Serves authenticated HTTP endpoints for tax records keyed by VAT code. Reads go through
 * ITaxManager and are mapped to contract types with AutoMapper. Writes change entities through the
 * managers and are committed only when IUnitOfWork.Save runs, which is why Update,
 * ChangeTaxPercent and TaxPrint place their saves where they do. TaxPrint stores a temporary user
 * template built from an XML resource, asks the printing client to render it by its generated
 * name, then deletes it. Create, Update, ChangeTaxPercent and the two check endpoints log failures
 * and answer 400; TaxPrint logs and rethrows; Remove reports the error in its body.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;



namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Applies to every action: requests without an authenticated user are rejected before any
    /// action runs, and all routes start at api/Tax.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class TaxController : ControllerBase
    {

        private readonly AppSettings _appSettings;
        private readonly ITaxManager _taxManager;
        private readonly IPAASApiDocumentClient _paasDocumentClient;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ITPaUserTemplateManager _tPaUserTemplateManager;
        private readonly ISetParamTaxManager _setParamTaxManager;
        private readonly IWFApiPrintingClient _wFApiPrintingClient;
        private readonly ISetItemManager _setItemManager;
        /// <summary>
        /// Each write action calls Save on this after its manager calls, to commit them.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        /// <summary>
        /// Used with the user's claims to build the data passed to the document and printing
        /// clients.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        private readonly ILogger<AuthenticationController> _logger;


        public TaxController(IOptions<AppSettings> appSettings, ITaxManager taxManager, IPAASApiDocumentClient paasDocumentClient, IMapper mapper
            , ITPaSysParamManager tPaSysParamManager, ITPaUserTemplateManager tPaUserTemplateManager, IWFApiPrintingClient wFApiPrintingClient, ISetParamTaxManager setParamTaxManager, ISetItemManager setItemManager, IUnitOfWork unitOfWork, ISessionCache sessionCache, ILogger<AuthenticationController> logger)
        {
            _appSettings = appSettings.Value;
            _taxManager = taxManager;
            _paasDocumentClient = paasDocumentClient;
            _tPaSysParamManager = tPaSysParamManager;
            _tPaUserTemplateManager = tPaUserTemplateManager;
            _setParamTaxManager = setParamTaxManager;
            _wFApiPrintingClient = wFApiPrintingClient;
            _setItemManager = setItemManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _sessionCache = sessionCache;
            _logger = logger;
        }

        [HttpGet]
        [Route("Get")]
        public ActionResult<IEnumerable<Contracts.PaTax>> Get(string search)
        {
            // The boolean passed to the manager is true only when the user's localization claim
            // equals Localization.Code.HR. ProjectTo makes the mapping part of the query and
            // ToList runs it, so NotFound is returned only for a null query, while a query with no
            // rows gives an empty list.
            var taxes = _taxManager.Get(UserClaimsHelper.Localization(User) == Localization.Code.HR, search);
            if (taxes != null)
            {
                return _mapper.ProjectTo<PaTax>(taxes).ToList();
            }
            else
            {
                return NotFound();
            }
        }


        /// <summary>
        /// Has no route template, so this answers GET api/Tax with the request bound from the query
        /// string; the other Get needs the "Get" segment.
        /// </summary>
        [HttpGet]
        public ActionResult<PagedResult<PaTax>> Get([FromQuery] Contracts.TaxesListRequest data)
        {
            var queryable = _taxManager.Get(data);

            // Count runs over the whole filtered query, so TotalItems is the unpaged total, while
            // Items holds only the page chosen by Paginate(data), projected to the contract type.
            return new PagedResult<PaTax>
            {
                TotalItems = queryable.Count(),
                Items = _mapper
                    .ProjectTo<PaTax>(queryable.Paginate(data))
            };
        }



        /// <summary>
        /// The search segment is optional and defaults to an empty string; the result is mapped in
        /// memory with Map rather than projected, and only a null result gives NotFound.
        /// </summary>
        [HttpGet]
        [Route("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<Contracts.PaTax>> GetFiltered(string search = "")
        {
            var taxes = _taxManager.GetFiltered(search);
            if (taxes != null)
            {
                return _mapper.Map<List<PaTax>>(taxes);
            }
            else
            {
                return NotFound();
            }
        }



        [HttpGet]
        [Route("GetById/{id}")]
        public ActionResult<PaTax> GetById(string id)
        {
            // The id is the VAT code string; an unknown code gives 404.
            var tax = _taxManager.GetById(id);
            if (tax != null)
            {
                return _mapper.Map<PaTax>(tax);
            }
            else
            {
                return NotFound();
            }
        }

        [HttpPost]
        [Route("UpdateTaxRates")]
        public async Task<ActionResult<UpdateTaxRatesApiResponse>> UpdateTaxRates()
        {
            // The WF API data comes from the user's claims and the session cache. A null reply
            // from the client is passed on as a null value rather than as NotFound.
            var updateTaxRatesApiResponse = await _paasDocumentClient.UpdateTaxRates(UserClaimsHelper.WFApiData(User, _sessionCache));
            return updateTaxRatesApiResponse == null ? null : _mapper.Map<UpdateTaxRatesApiResponse>(updateTaxRatesApiResponse);
        }

        [HttpPost]
        [Route("TaxPrint")]
        public async Task<PrintingErrorResponse> TaxPrint(TaxPrintRequest data)
        {
            try
            {
                // The base XML is loaded fresh for every call, then the chkActive control is
                // edited: Status "T" sets Checked "-1" and State "1", "F" sets both to "0", and
                // any other value, null included, sets Checked "False" and State "2".
                var xDocument = XmlHelper.GetXml("TaxTemplate");
                xDocument = XmlHelper.ChangeXML(xDocument, "chkActive", "Checked", data.Status == "T" ? "-1" : data.Status == "F" ? "0" : "False");
                xDocument = XmlHelper.ChangeXML(xDocument, "chkActive", "State", data.Status == "T" ? "1" : data.Status == "F" ? "0" : "2");
                // A new GUID is used as the template name so concurrent prints never share a
                // template and the print request points at exactly this one.
                var tempateName = Guid.NewGuid().ToString();
                // The template belongs to the current user, is active and not public; AcValue gets
                // an explicit XML declaration because XDocument.ToString leaves the declaration
                // out.
                var createTemplateModel = new TPaUserTemplate
                {
                    AcFormName = "SifTarSt",
                    AcName = tempateName,
                    AnUserId = UserClaimsHelper.Id(User),
                    AcActive = "T",
                    AcPublicUse = "F",
                    AcDlDefault = "F",
                    AcDashBoard = "F",
                    AcGraph = "F",
                    AcValue = $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xDocument.ToString()
                };
                // Runs for the current user before the template is stored and the print request is
                // sent.
                _tPaSysParamManager.SetPdfExportEmbeddedFonts(UserClaimsHelper.Id(User));
                _tPaUserTemplateManager.Create(createTemplateModel);
                // The template is committed here, before GetPrint, so it is already stored when
                // the print request names it through FormTemplateName.
                _unitOfWork.Save();
                PrintingErrorResponse response;
                try
                {
                    // The report is requested as PDF for form class TSifTarSt with report key
                    // bPrint, rendering the temporary template.
                    response = await _wFApiPrintingClient.GetPrint(UserClaimsHelper.WFApiData(User, _sessionCache),
                        new PrintingRequest
                        {
                            FormClassName = "TSifTarSt",
                            ReportKey = "bPrint",
                            ExportExt = ".pdf",
                            FormTemplateName = tempateName
                        });
                }
                finally
                {
                    // The temporary template is removed after printing, also when GetPrint throws.
                    _tPaUserTemplateManager.Remove(createTemplateModel);
                    // A second Save is needed to commit the removal; without it the temporary
                    // template would stay in storage.
                    _unitOfWork.Save();
                }
                return response;
            }
            catch (Exception ex)
            {
                // Reached for failures in template setup, printing or cleanup; the whole request
                // is serialized into the log entry.
                _logger.LogError(new Contracts.LogModelOut
                {
                    Action = "TaxPrint",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                // On any failure the exception is logged and rethrown, so the caller gets an error.
                throw;
            }
        }

        [HttpPost]
        public ActionResult<string> Create(Contracts.PaTax tax)
        {
            try
            {
               
                // AutoMapper fills the entity from the contract, then two fields are set by hand:
                // a null Active counts as false and is stored as "F", and a null Statement is
                // stored as an empty string.
                var taxModel = _mapper.Map<THeSetTax>(tax);
                taxModel.AcActive = tax.Active.GetValueOrDefault() ? "T" : "F";
                taxModel.AcStatement = tax.Statement != null ? tax.Statement : string.Empty;

                // The manager returns the created entity; after Save its VAT code is returned as
                // the response body.
                var status = _taxManager.Create(taxModel);
                _unitOfWork.Save();
                return status.AcVatcode;
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut
                {
                    Action = "Tax.Create",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(tax),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                // Any failure, including one thrown by Save, is logged with the serialized request
                // and returned as 400 with the exception message.
                return BadRequest(ex.Message);
            }
        }

        [HttpPut]
        public ActionResult<Contracts.PaTax> Update(Contracts.PaTax tax)
        {
            try
            {
                // The record is looked up by the VAT code from the body, so the code itself cannot
                // be changed through this endpoint; an unknown code gives 404.
                var taxModel = _taxManager.GetById(tax.VATCode);
                if (taxModel != null)
                {
                    // Null text fields from the request are stored as empty strings and a null
                    // Active as "F", so the entity never gets null in these columns.
                    taxModel.AcName = tax.Name ?? String.Empty;
                    taxModel.AnVat = tax.VAT;
                    taxModel.AcFiscalCode = tax.FiscalCode ?? String.Empty;
                    taxModel.AcNameFisk = tax.NameFisk ?? String.Empty;
                    taxModel.AcEDocument = tax.EDocument ?? String.Empty;
                    taxModel.AcStatement = tax.Statement ?? String.Empty;
                    taxModel.AcActive = tax.Active.GetValueOrDefault() ? "T" : "F";

                    _taxManager.Update(taxModel, UserClaimsHelper.Id(User));
                    _unitOfWork.Save();  //mora se spremiti prije poziva jer zove sp-ja
                    // Runs after the save with the raw request FiscalCode, which can still be null
                    // even though the entity stored an empty string in that case.
                    _taxManager.UpdateFiscalCode(tax.FiscalCode, tax.VATCode);
                    // The response is mapped from the updated entity, not echoed from the request.
                    return _mapper.Map<PaTax>(taxModel);
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut
                {
                    Action = "Tax.Update",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(tax),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("CheckTaxForMultipleTaxRate")]
        public ActionResult<bool> CheckTaxForMultipleTaxRate()
        {
            try
            {               
                // The manager's answer is returned as the body; errors are logged with an empty
                // Request field and returned as 400.
                var result = _taxManager.CheckTaxForMultipleTaxRate();
                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut
                {
                    Action = "Tax.CheckTaxForMultipleTaxRate",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = string.Empty,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [Route("CheckForTaxSetting/{type}/{wayOfSale}")]
        public ActionResult<PaParamTax> CheckForTaxSetting(string type, string wayOfSale)
        {
            try
            {
                // Both route segments are required. The matching settings are projected into the
                // query and only the first row is returned; with no match the body is null.
                return _setParamTaxManager
                    .GetByTypeAndWayOfSale(type, wayOfSale)
                    .ProjectTo<PaParamTax>(_mapper.ConfigurationProvider)
                    .FirstOrDefault();
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut
                {
                    Action = "Tax.CheckForTaxSetting",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = string.Empty,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("ChangeTaxPercent")]
        public ActionResult ChangeTaxPercent(Contracts.PaTax tax)
        {
            try
            {
                // The tax rate is changed first, then every item the manager returns for this VAT
                // code is brought in line in the same unit of work.
                var taxModel = _taxManager.GetById(tax.VATCode);
                if (taxModel != null)
                {
                    taxModel.AnVat = tax.VAT;
                    _taxManager.Update(taxModel, UserClaimsHelper.Id(User));
                    // ToList loads the items before the loop so each one can be changed and
                    // updated in turn.
                    var setItemModels = _setItemManager.GetByVatCode(tax.VATCode).ToList();

                    foreach (var setItemModel in setItemModels)
                    {
                        // An item can carry the code as its sale code, its receive code or both,
                        // so each side is checked on its own. For example, an item whose receive
                        // code alone matches keeps its sale rate and sale price and gets only the
                        // new receive rate.
                        if (setItemModel.AcVatcode == tax.VATCode)
                        {
                            setItemModel.AnVat = tax.VAT;
                            // The sale price is recomputed from AnRtprice and the new rate only
                            // when the sale code matches. Example: AnRtprice 100 at VAT
                            // 25 gives 100 + 100/100*25 = 125.
                            setItemModel.AnSalePrice = Convert.ToDecimal(setItemModel.AnRtprice + (setItemModel.AnRtprice / 100 * Convert.ToDouble(tax.VAT)));
                        }
                        if (setItemModel.AcVatcodeReceive == tax.VATCode)
                            setItemModel.AnVatreceive = tax.VAT;
                        // Each loaded item is passed to Update, even when neither code matched.
                        _setItemManager.Update(setItemModel, UserClaimsHelper.Id(User));
                    }
                    // One Save after the loop commits the tax rate and all item changes together.
                    _unitOfWork.Save();
                    return Ok();
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut
                {
                    Action = "Tax.ChangeTaxPercent",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(tax),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return BadRequest(ex.Message);
            }
        }
        [HttpPost]
        [Route("Remove")]
        public ActionResult<Contracts.DeleteResponse> Remove(Contracts.GetByIdRequest model)
        {
            // Built before the try so both the success path and the catch return it; errors come
            // back in the body with a success status, not as 400.
            var result = new Contracts.DeleteResponse();
            try
            {
                // The id is passed straight to the manager, and its boolean result becomes
                // IsDeleted.
                var deleteResult = _taxManager.Delete(model.Id);
                result.IsDeleted = deleteResult;
            }
            catch (Exception ex)
            {
                _logger.LogError(new Contracts.LogModelOut
                {
                    Action = "Remove",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = ex.Message,
                    Request = model.Id,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                // The inner exception's message is preferred when there is one, otherwise the
                // outer message is used.
                result.Error = ex.InnerException?.Message ?? ex.Message;
                result.IsDeleted = false;
            }

            return result;
        }
    }
}
