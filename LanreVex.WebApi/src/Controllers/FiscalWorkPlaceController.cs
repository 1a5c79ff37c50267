/*
 * Exposes authenticated HTTP endpoints under api/FiscalWorkPlace for fiscal workplaces, their cash
 * entries and their certificates, and for registering or closing workplaces through remote
 * fiscalization clients. Reads go through manager queries that AutoMapper maps or projects into
 * API models, with paged endpoints counting the full query and then paginating it. Writes change
 * entities through managers and then call _unitOfWork.Save to commit them. Remote calls get
 * per-user connection data from UserClaimsHelper.WFApiData and the session cache. Failures are
 * reported differently per endpoint: BadRequest, a logged null result, or a response object with
 * IsSuccessful false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using SELTATIX.Contracts;
using SELTATIX.Contracts.Enums;
using SELTATIX.Exports;
using SELTATIX.ObvoVo;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WFClient.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action needs an authenticated user, because the handlers read localization, id, domain
    /// and username from the User claims.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class FiscalWorkPlaceController : ControllerBase
    {
        private readonly IFiscalWorkPlaceManager _fiscalWorkPlaceManager;
        private readonly IFiscalWorkPlaceCashManager _fiscalWorkPlaceCashManager;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly ICompanyManager _companyManager;
        private readonly IWFApiFiscalizationClient _WFApiFiscalizationClient;
        private readonly IPAASApiDocumentClient _PAASApiDocumentClient;
        private readonly IWFApiCompanyClient _WFApiCompanyClient;
        private readonly IWFApiPrintingClient _printingClient;
        /// <summary>
        /// This is the same interface type as _vpaSysParamManager; this field is used only for
        /// SetDefaultFiscalValues, and the other only for reading the primary currency.
        /// </summary>
        private readonly IVpaSysParamManager _sysParamManager;
        private readonly ICertificateManager _certificateManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        /// <summary>
        /// Holds the options value unwrapped once in the constructor; only FiscalUrl and
        /// ReportingPath are read, in UploadCertificate.
        /// </summary>
        private readonly AppSettings _appSettings;
        private readonly ISessionCache _sessionCache;
        private readonly ILogger<AuthenticationController> _logger;


        public FiscalWorkPlaceController(IFiscalWorkPlaceManager fiscalWorkPlaceManager,
            IFiscalWorkPlaceCashManager fiscalWorkPlaceCashManager, ICompanyManager companyManager,
            IVpaSysParamManager vpaSysParamManager,
            IWFApiFiscalizationClient WFApiFiscalizationClient, IWFApiPrintingClient printingClient,
            IPAASApiDocumentClient PAASApiDocumentClient,
            IWFApiCompanyClient WFApiCompanyClient, IVpaSysParamManager sysParamManager,
            ICertificateManager certificateManager, IUnitOfWork unitOfWork,
            IMapper mapper, IOptions<AppSettings> appSettings, ISessionCache sessionCache,
            ILogger<AuthenticationController> logger, ITPaSysParamManager tPaSysParamManager)
        {
            _fiscalWorkPlaceManager = fiscalWorkPlaceManager;
            _fiscalWorkPlaceCashManager = fiscalWorkPlaceCashManager;
            _companyManager = companyManager;
            _vpaSysParamManager = vpaSysParamManager;
            _tPaSysParamManager = tPaSysParamManager;
            _WFApiFiscalizationClient = WFApiFiscalizationClient;
            _PAASApiDocumentClient = PAASApiDocumentClient;
            _WFApiCompanyClient = WFApiCompanyClient;
            _printingClient = printingClient;
            _sysParamManager = sysParamManager;
            _certificateManager = certificateManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _appSettings = appSettings.Value;
            _sessionCache = sessionCache;
            _logger = logger;
        }

        [HttpGet]
        public PagedResult<PaFiscalWorkPlace> Get([FromQuery] PagedRequestCompanyUnit data)
        {
            var query = _fiscalWorkPlaceManager.Get(data);

            // TotalItems counts the whole filtered query before Paginate cuts it, so the client
            // gets the full match count alongside one page of items.
            return new PagedResult<PaFiscalWorkPlace>
            {
                TotalItems = query.Count(),
                Items = _mapper.ProjectTo<PaFiscalWorkPlace>(query.Paginate(data))
            };
        }

        [HttpGet]
        [Route("GetAll")]
        public List<PaFiscalWorkPlace> GetAll()
        {
            // Combines the user's localization claim with the server-fiscalization claim; the
            // resulting flag is what GetAll receives.
            var isFatFiscalizing = Localization.IsInFiscalPrinterLocalization(
                UserClaimsHelper.Localization(User), UserClaimsHelper.IsInServerFiscalization(User));

            return _mapper.Map<List<PaFiscalWorkPlace>>(_fiscalWorkPlaceManager.GetAll(isFatFiscalizing));
        }

        [HttpGet]
        [Route("GetFiltered/{search?}")]
        public ActionResult<IEnumerable<PaFiscalWorkPlace>> GetFiltered(string search = "")
        {
            // ToList runs the projected query here; an omitted search segment falls back to the
            // empty-string default.
            var data = _mapper.ProjectTo<PaFiscalWorkPlace>(_fiscalWorkPlaceManager.GetFiltered(search)).ToList();

            return data;
        }

        [HttpGet]
        [Route("{workplaceId}/Cash")]
        public PagedResult<PaFiscalWorkPlaceCash> Cash([FromQuery] PagedRequest data, string workplaceId)
        {
            // Cash entries are limited to the workplace id taken from the route, then counted and
            // paged the same way as Get.
            var query = _fiscalWorkPlaceCashManager.Get(data, workplaceId);

            return new PagedResult<PaFiscalWorkPlaceCash>()
            {
                TotalItems = query.Count(),
                Items = _mapper.ProjectTo<PaFiscalWorkPlaceCash>(query.Paginate(data))
            };
        }

        [HttpGet]
        [Route("{id}")]
        public PaFiscalWorkPlace Get(string id)
        {
            var workPlace = _mapper.Map<PaFiscalWorkPlace>(_fiscalWorkPlaceManager.GetById(id));

            if (workPlace != null)
            {
                // The primary currency comes from the first system-parameter row and is set only
                // when the workplace exists; an unknown id returns null.
                var qury = _vpaSysParamManager.Get().Select(c => new { c.AcPrimCurrency }).FirstOrDefault();

                workPlace.Currency = qury.AcPrimCurrency;
            }

            return workPlace;
        }

        [HttpPost]
        public IActionResult Insert(PaFiscalWorkPlace workPlace)
        {
            try
            {
                var newData = _mapper.Map<THeFiscalWorkPlace>(workPlace);

                // For EE localization the VAT code is replaced by the trimmed registration number
                // of the currently set company; with no company or no registration number it
                // becomes null.
                if (UserClaimsHelper.Localization(User) == Localization.Code.EE)
                {
                    newData.AcVATCode = _companyManager.GetCurrentlySetCompany()?.AcRegNo?.Trim();
                }

                _fiscalWorkPlaceManager.Insert(newData, UserClaimsHelper.Id(User));

                // Save runs after the manager call so the insert is committed in the unit of work.
                _unitOfWork.Save();

                return Ok();
            }
            catch (Exception ex)
            {
                // Any exception during mapping, insert or save becomes a 400 carrying only the
                // exception message.
                return BadRequest(ex.Message);
            }
        }

        [HttpPut]
        public IActionResult Update(PaFiscalWorkPlace workPlace)
        {
            try
            {
                var oldData = _fiscalWorkPlaceManager.GetById(workPlace.AcWorkPlace);
                // Mapping onto the loaded entity overwrites its mapped fields with the request
                // values and leaves the other fields as stored.
                var newData = _mapper.Map(workPlace, oldData);

                if (UserClaimsHelper.Localization(User) == Localization.Code.EE)
                {
                    // Same EE rule as Insert, so an update cannot keep a VAT code that differs
                    // from the company registration number.
                    newData.AcVATCode = _companyManager.GetCurrentlySetCompany()?.AcRegNo?.Trim();
                }

                _fiscalWorkPlaceManager.Update(newData, UserClaimsHelper.Id(User));

                _unitOfWork.Save();

                return Ok();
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
                // IsDeleted is taken directly from the manager's result; an exception becomes
                // IsDeleted false with an error message.
                var result = _fiscalWorkPlaceManager.Delete(model.Id);

                response.IsDeleted = result;
            }
            catch (Exception err)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "Remove",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = err.Message,
                    Request = model.Id,
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                // The inner exception's message is preferred when there is one; otherwise the
                // outer message is returned.
                response.Error = err.InnerException?.Message ?? err.Message;
                response.IsDeleted = false;
            }

            return response;
        }

        [HttpPost]
        [Route("UploadCertificate")]
        public async Task<CertificateResponse> UploadCertificate(CertificateRequest data)
        {
            try
            {
                // The certificate request is mapped to the remote contract and sent with the
                // user's id. If this call throws, the default fiscal values below are not set.
                var result = await _WFApiCompanyClient.UploadCertificate(
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    _mapper.Map<WFApi.Contracts.UploadCertificateRequest>(data),
                    UserClaimsHelper.Id(User));

                // After a successful upload the fiscal defaults are set from the configured
                // FiscalUrl and ReportingPath for the user's domain, then saved.
                _sysParamManager.SetDefaultFiscalValues(_appSettings.FiscalUrl, _appSettings.ReportingPath,
                    UserClaimsHelper.Domain(User), UserClaimsHelper.Id(User));

                _unitOfWork.Save();

                return _mapper.Map<CertificateResponse>(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "FiscalWorkPlace.UploadCertificate",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data.Issuer),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                // Callers get null on any failure, so they cannot tell a failed upload from other
                // errors except through the log.
                return null;
            }
        }

        [HttpPost]
        [Route("Certificates")]
        public PagedResult<PaCertificate> Certificates(PagedRequest data)
        {
            try
            {
                var certificates = _certificateManager.GetCertificates(data);

                return new PagedResult<PaCertificate>()
                {
                    TotalItems = certificates.Count(),
                    Items = _mapper.ProjectTo<PaCertificate>(certificates.Paginate(data, data.TakeAll))
                };
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "FiscalWorkPlace.Certificates",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User)
                });
                // As in UploadCertificate, a failure is logged and the client receives null
                // instead of a paged result.
                return null;
            }
        }

        [HttpPost]
        [Route("SetDefaultCertificate/{id}")]
        public bool SetDefaultCertificate(int id)
        {
            var result = _certificateManager.SetDefaultCertificate(id);
            // Save commits the default-certificate change; the manager's boolean is returned
            // whatever it was.
            _unitOfWork.Save();
            return result;
        }

        [HttpGet]
        [Route("GetFilteredCertificates/{search?}")]
        public List<PaCertificate> GetFilteredCertificates(string search = "")
        {
            // The call name is used as the manager defines it; the result is fully materialized
            // into a list.
            return _mapper.Map<List<PaCertificate>>(_certificateManager.GetFilteredCertificated(search));
        }

        [HttpPost]
        [Route("RegisterWorkPlace")]
        public async Task<WorkPlaceRegistrationResponse> RegisterWorkPlace(
            WorkPlaceRegistrationRequest data)
        {
            var workPlace = _fiscalWorkPlaceManager.GetById(data.WorkPlaceId);
            // An unknown workplace is answered locally with IsSuccessful false, and the remote
            // client is not called.
            if (workPlace is null)
            {
                return new WorkPlaceRegistrationResponse
                {
                    IsSuccessful = false,
                    Errors = "Does not exist"
                };
            }

            // The remote request identifies the workplace by its AnQid, not by the id the caller
            // sent, and the operator by the user id.
            var result = await _printingClient.RegisterWorkplace(
                UserClaimsHelper.WFApiData(User, _sessionCache),
                new WFApi.Contracts.RegisterWorkplaceRequest
                {
                    FiscOperatorId = UserClaimsHelper.Id(User),
                    FiscWorkplaceId = workPlace.AnQid,
                });

            return _mapper.Map<WorkPlaceRegistrationResponse>(result);
        }

        [HttpPost]
        [Route("CloseWorkPlace")]
        public async Task<WorkPlaceRegistrationResponse> CloseWorkPlace(WorkPlaceRegistrationRequest data)
        {
            var workPlace = _fiscalWorkPlaceManager.GetById(data.WorkPlaceId);
            if (workPlace is null)
            {
                return new WorkPlaceRegistrationResponse
                {
                    IsSuccessful = false,
                    Errors = "Does not exist"
                };
            }
            // A workplace without a registration time is rejected, so only registered workplaces
            // can be closed.
            if (workPlace.AdRegTime is null)
            {
                return new WorkPlaceRegistrationResponse
                {
                    IsSuccessful = false,
                    Errors = "Not registered"
                };
            }

            // The close date and close type "Z" are stored and saved before the remote call, so
            // the database shows the workplace as closed while the request is pending.
            workPlace.AdCloseDate = DateTime.Now;
            workPlace.AcCloseType = "Z";
            _fiscalWorkPlaceManager.Update(workPlace, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            // Starting from null lets the finally block treat a thrown call the same as a missing
            // result.
            WFApi.Contracts.RegisterWorkplaceResponse result = null;
            try
            {
                // The same RegisterWorkplace request as in RegisterWorkPlace is sent; only the
                // locally stored close fields differ between the two endpoints.
                result = await _printingClient.RegisterWorkplace(
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    new WFApi.Contracts.RegisterWorkplaceRequest
                    {
                        FiscOperatorId = UserClaimsHelper.Id(User),
                        FiscWorkplaceId = workPlace.AnQid,
                    });
            }
            finally
            {
                // Also reached when the call throws (result still null): the close is reverted.
                if (result is null || !result.Result)
                {
                    workPlace.AdCloseDate = null;
                    // The revert writes close type "F" and a null close date, whatever the type
                    // was before the close.
                    workPlace.AcCloseType = "F";
                    _fiscalWorkPlaceManager.Update(workPlace, UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                }
            }

            // If the remote call threw, the exception propagates after the revert and this line is
            // not reached; otherwise the remote result is mapped, including a failed one.
            return _mapper.Map<WorkPlaceRegistrationResponse>(result);
        }

        [HttpPost]
        [Route("RegisterCash")]
        public async Task<WorkPlaceCashResponse> RegisterCash(
            WorkPlaceCashRequest data)
        {
            var workPlace = _fiscalWorkPlaceManager.GetById(data.WorkPlaceId);
            if (workPlace is null)
            {
                return new WorkPlaceCashResponse
                {
                    IsSuccessful = false,
                    Errors = "Does not exist"
                };
            }

            // Zero counts as an opening amount, so zero and positive amounts are checked for a
            // duplicate; negative amounts skip the check.
            if (data.Amount >= 0) // Opening cash check
            {
                var exist = _fiscalWorkPlaceCashManager.GetWorkPlaceInitialToday(data.WorkPlaceId);
                if (exist is not null)
                {
                    var currency = _vpaSysParamManager.Get().Select(c => new { c.AcPrimCurrency }).FirstOrDefault();
                    // Example: an existing opening entry of 1234.5 is shown as "1234,50" because
                    // F2 with the sl-SI culture uses a comma decimal separator and no grouping,
                    // followed by the primary currency; a null amount gives an empty number.
                    return new WorkPlaceCashResponse
                    {
                        IsSuccessful = false,
                        Errors = $"Duplicate ({exist.AnAmount?.ToString("F2", CultureInfo.CreateSpecificCulture("sl-SI"))} {currency.AcPrimCurrency})"
                    };
                }
            }

            // The incoming request object is changed so that the remote service gets the
            // workplace's AnQid instead of the caller's id.
            data.WorkPlaceId = workPlace.AnQid.ToString();
            var result = await _PAASApiDocumentClient.RegisterWorkplaceCash(
                UserClaimsHelper.WFApiData(User, _sessionCache),
                _mapper.Map<WFApi.Contracts.RegisterWorkPlaceCashRequest>(data));

            return _mapper.Map<WorkPlaceCashResponse>(result);
        }

        [HttpGet]
        [Route("WorkPlaceInitialTodayExist")]
        public async Task<bool> WorkPlaceInitialTodayExist(string workPlaceId)
        {
            // True when the manager finds today's initial cash entry for the workplace; the check
            // runs synchronously.
            var data = _fiscalWorkPlaceCashManager.GetWorkPlaceInitialToday(workPlaceId);

            return data != null;
        }

        [HttpPost]
        [Route("FiscalEcho")]
        public async Task<bool> FiscalEcho(CheckFiscalServer fiscalServer = null)
        {
            // A non-empty server in the body replaces AcFiscalServer on the first parameter row,
            // and that change is saved before the echo. A null body or empty server leaves the
            // settings untouched.
            if (fiscalServer != null && !string.IsNullOrEmpty(fiscalServer.FiscalServer))
            {
                var param = _tPaSysParamManager.Get().FirstOrDefault();
                param.AcFiscalServer = fiscalServer.FiscalServer;

                _unitOfWork.Save();
            }

            // The echo goes to the remote document client with the user's connection data, and its
            // boolean result is returned unchanged.
            var result = await _PAASApiDocumentClient.Echo(UserClaimsHelper.WFApiData(User, _sessionCache));

            return result;
        }
    }
}
