/*
 * Exposes endpoints under api/v2/company-settings/fiscalization for reading and changing
 * fiscalization settings, tax certificates and fiscal counters, and for checking the fiscal
 * server. Settings reads and the main settings update are delegated to the fiscalization and
 * company settings services. Certificate, system parameter and fiscal counter edits go through
 * their managers, and the controller then calls _unitOfWork.Save itself. Failures are logged with
 * the caller's domain and username from claims. Depending on the endpoint, a failure comes back
 * either as a 400 or as a 200 response whose body marks it as unsuccessful.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Controllers.v2.CompanySettingsV2
{
    /// <summary>
    /// Every endpoint here needs SeltatixAuthorize; User claims supply the user id, domain and username
    /// used for auditing and logging.
    /// </summary>
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/company-settings/fiscalization")]
    public class CompanySettingsFiscalizationV2Controller : ControllerBase
    {
        /// <summary>
        /// All dependencies are injected through the constructor and held read-only; _unitOfWork is
        /// the one whose Save persists changes made through the managers.
        /// </summary>
        private readonly ICertificateManager _certificateManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<CompanySettingsFiscalizationV2Controller> _logger;
        private readonly ICompanySettingsV2Service _companySettingsService;
        private readonly ICompanySettingsFiscalizationV2Service _companySettingsFiscalizationService;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly IPAASApiDocumentClient _paasApiDocumentClient;
        private readonly ISessionCache _sessionCache;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        private readonly ITPaSetFiscalCounterManager _tPaSetFiscalCounterManager;
        private readonly IMapper _mapper;

        public CompanySettingsFiscalizationV2Controller(ICertificateManager certificateManager, IUnitOfWork unitOfWork,
            ILogger<CompanySettingsFiscalizationV2Controller> logger, ICompanySettingsV2Service companySettingsService,
            ICompanySettingsFiscalizationV2Service companySettingsFiscalizationService, ITPaSysParamManager tPaSysParamManager,
            IPAASApiDocumentClient paasApiDocumentClient, ISessionCache sessionCache, IVpaSysParamManager vpaSysParamManager,
            ITPaSetFiscalCounterManager tPaSetFiscalCounterManager, IMapper mapper)
        {
            _certificateManager = certificateManager;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _companySettingsService = companySettingsService;
            _companySettingsFiscalizationService = companySettingsFiscalizationService;
            _tPaSysParamManager = tPaSysParamManager;
            _paasApiDocumentClient = paasApiDocumentClient;
            _sessionCache = sessionCache;
            _vpaSysParamManager = vpaSysParamManager;
            _tPaSetFiscalCounterManager = tPaSetFiscalCounterManager;
            _mapper = mapper;
        }

        [HttpGet]
        public ActionResult<CompanySettingsFiscalization> Get()
        {
            // Returns whatever the fiscalization service produces; no parameters or claims are
            // read here.
            return _companySettingsFiscalizationService.Get();
        }

        [HttpGet("basic-settings")]
        public ActionResult<CompanySettingsBasicFiscalization> GetBasicSettings()
        {
            // Company data and the company settings parameters are fetched first and passed into
            // GetBasic, so the basic view is built from both sources.
            return _companySettingsFiscalizationService.GetBasic(_companySettingsService.GetCompanyData(), _companySettingsService.GetCompanySettingsParams());
        }

        [HttpPut]
        public ActionResult Update(CompanySettingsFiscalization dto)
        {
            // The update is delegated entirely to the service and no Save is called here; the
            // response is 200 with no body unless the service throws.
            _companySettingsFiscalizationService.Update(dto);
            return Ok();
        }

        [HttpPut("certificate")]
        public ActionResult UpdateCertificate(CompanySettingsFiscalizationUpdateCertificate dto)
        {
            // Looks the certificate up by QId among all certificates the manager returns, and the
            // first match is the one edited.
            var cert = _certificateManager.Get().Where(x => x.AnQid == dto.QId).FirstOrDefault();
            var isChange = false;
            // The stored default flag is a "T"/"F" string, so the boolean is translated before
            // comparing; for example, IsDefault true against a stored "F" takes the change branch.
            var isDefaultVal = dto.IsDefault ? "T" : "F";
            if (cert.AcIsDefault != isDefaultVal)
            {
                if (dto.IsDefault)
                {
                    // Making a certificate the default is left to SetDefaultCertificate; the local
                    // cert object's AcIsDefault is only assigned when the flag is being cleared.
                    _certificateManager.SetDefaultCertificate(dto.QId);
                }
                else
                {
                    cert.AcIsDefault = isDefaultVal;
                }
                isChange = true;
            }

            // The note is compared independently, so a request that changes only the note still
            // marks the record as changed.
            if (cert.AcNote != dto.Note)
            {
                cert.AcNote = dto.Note;
                isChange = true;
            }

            // Update and Save failures are logged and return 400 with the exception message.
            try
            {
                // Update and Save run only when the flag or the note differed, so an unchanged
                // request returns 200 without touching storage; the SetDefaultCertificate call
                // above sits outside this try.
                if (isChange)
                {
                    // The caller's user id from claims is passed along with the edited entity.
                    _certificateManager.Update(cert, UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                }
            }
            catch (System.Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "CompanySettingsFiscalizationV2Controller.UpdateTaxCert",
                    Domain = UserClaimsHelper.Domain(User),
                    Request = JsonConvert.SerializeObject(dto),
                    Area = (int)LogAreaType.API,
                    LogLevel = (int)LogLevel.Error,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                    Message = ex.Message
                });
                return BadRequest(StatusResponse.NotOk(ex.Message));
            }
            return Ok();
        }

        [HttpDelete("certificate")]
        public ActionResult<CertificateResponse> DeleteTaxCert(int qId)
        {
            // Save is called only when the manager reports a deletion; an unknown id still answers
            // 200, with IsSuccessful false and the TaxCertNotFound code.
            var hasDeleted = _certificateManager.Delete(qId);
            if (hasDeleted)
            {
                _unitOfWork.Save();
                return new CertificateResponse()
                {
                    IsSuccessful = true
                };
            }
            else
            {
                return new CertificateResponse()
                {
                    Errors = "TaxCertNotFound",
                    IsSuccessful = false
                };
            }
        }

        /// <summary>
        /// Hidden from the API description by IgnoreApi; it takes a multipart form carrying the
        /// certificate file and its secret.
        /// </summary>
        [HttpPost("upload-certificate")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<ActionResult<CertificateResponse>> UploadCertificate([FromForm] IFormFile file, [FromForm] string fileSecret)
        {
            try
            {
                // A missing or zero-length file gets a bare 400 before anything is read.
                if (file == null || file.Length == 0) return BadRequest();
                byte[] fileContent;

                // The whole upload is buffered in memory so the service receives a byte array
                // rather than a stream.
                using (var ms = new System.IO.MemoryStream())
                {
                    await file.CopyToAsync(ms);
                    fileContent = ms.ToArray();
                }

                // Whatever the service returns is passed straight back to the caller.
                var result = await _companySettingsFiscalizationService.UploadCertificate(fileContent, fileSecret);
                return result;
            }
            catch (CryptographicException ex)
            {
                // Request is left empty, so neither the file content nor fileSecret is written to
                // the log.
                _logger.LogError(new LogModelOut()
                {
                    Action = "CompanySettingsFiscalizationV2Controller.UpdateTaxCert",
                    Domain = UserClaimsHelper.Domain(User),
                    Request = "",
                    Area = (int)LogAreaType.API,
                    LogLevel = (int)LogLevel.Error,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                    Message = ex.Message
                });
                // Check for invalid password
                if ((ex.HResult & 0xFFFF) == 86)
                {
                    // Reached when the low 16 bits of HResult equal 86; the 0xFFFF mask drops the
                    // upper bits so only the error-code part is compared, and the caller gets the
                    // PasswordOrCertificateIncorrect code.
                    return new CertificateResponse()
                    {
                        Errors = "PasswordOrCertificateIncorrect",
                        IsSuccessful = false
                    };
                }
                else
                {
                    // Any other cryptographic failure gets the generic Error code; both branches
                    // answer 200 with IsSuccessful false rather than 400.
                    return new CertificateResponse()
                    {
                        Errors = "Error",
                        IsSuccessful = false
                    };
                }
            }
            catch (System.Exception ex)
            {
                // Non-cryptographic failures are logged the same way and also return the generic
                // Error code.
                _logger.LogError(new LogModelOut()
                {
                    Action = "CompanySettingsFiscalizationV2Controller.UploadTaxCert",
                    Domain = UserClaimsHelper.Domain(User),
                    Request = "",
                    Area = (int)LogAreaType.API,
                    LogLevel = (int)LogLevel.Error,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                    Message = ex.Message
                });
                return new CertificateResponse()
                {
                    Errors = "Error",
                    IsSuccessful = false
                };
            }
        }

        /// <summary>
        /// The body is optional; without it, or with an empty FiscalServer, only the echo call is
        /// made.
        /// </summary>
        [HttpPost("ping-fiscal-server")]
        public async Task<bool> PingFiscalServer(CheckFiscalServer dto = null)
        {
            if (dto != null && !string.IsNullOrEmpty(dto.FiscalServer))
            {
                // Only the first system parameter row is read and updated.
                var sysParam = _tPaSysParamManager.Get().FirstOrDefault();
                // The address is saved only when it differs, and that Save finishes before Echo is
                // awaited.
                if (sysParam.AcFiscalServer != dto.FiscalServer)
                {
                    sysParam.AcFiscalServer = dto.FiscalServer;
                    _unitOfWork.Save();
                }
            }
            // Echo is given connection data built from the user's claims and the session cache,
            // and its boolean result is returned directly.
            var result = await _paasApiDocumentClient.Echo(UserClaimsHelper.WFApiData(User, _sessionCache));

            return result;
        }

        [HttpGet]
        [Route("get-fiscal-counter")]
        public List<FiscalCounterModel> GetFiscalCounter()
        {
            // ToList materialises the manager's rows before AutoMapper converts them into response
            // models.
            return _mapper.Map<List<FiscalCounterModel>>(_tPaSetFiscalCounterManager.Get().ToList());
        }

        [HttpPost]
        [Route("save-fiscal-counter")]
        public ActionResult<FiscalCounterModel> SaveFiscalCounter(FiscalCounterModel model)
        {
            try
            {


                // The incoming model is mapped to a TPaSetFiscalCounter entity and passed to
                // Update with the caller's id; the entity that Update returns is what gets mapped
                // back after Save.
                var fiscalCounter = _tPaSetFiscalCounterManager.Update(_mapper.Map<TPaSetFiscalCounter>(model), UserClaimsHelper.Id(User));
                _unitOfWork.Save();
                return _mapper.Map<FiscalCounterModel>(fiscalCounter);

            }
            catch (System.Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "CompanySettingsFiscalizationV2Controller.SaveFiscalCounter",
                    Domain = UserClaimsHelper.Domain(User),
                    Request = JsonConvert.SerializeObject(model),
                    Area = (int)LogAreaType.API,
                    LogLevel = (int)LogLevel.Error,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                    Message = ex.Message
                });
                // Failures in mapping, update or save all end here as a 400 carrying the exception
                // message.
                return BadRequest(StatusResponse.NotOk(ex.Message));
            }
        }

        [HttpDelete("delete-fiscal-counter/{anQid}")]
        public ActionResult<StatusResponse> DeleteFiscalCounter(int anQid)
        {

            try
            {
                // Delete and Save share one try, so a failure in either is logged with the id as
                // the request.
                _tPaSetFiscalCounterManager.Delete(anQid);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (System.Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "Delete",
                    Domain = UserClaimsHelper.Domain(User),
                    Request = anQid.ToString(),
                    Area = (int)LogAreaType.API,
                    LogLevel = (int)LogLevel.Error,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                    Message = ex.Message
                });
                // The error is returned as a StatusResponse value, which goes out with status 200,
                // unlike the 400 that SaveFiscalCounter uses.
                return StatusResponse.NotOk(ex.Message);
            }
        }
    }
}
