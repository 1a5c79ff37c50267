/*
 * Serves the fiscal workplace endpoints: listing, reading, stepping to a neighbouring record,
 * insert, update, delete, close, register, and a municipality lookup. Each action runs a private
 * permission helper first. These helpers reject any caller with a granule restriction, whatever
 * SIFPROG rights that caller has. Reads go through the workplace manager and the static
 * FiscalWorkplaceMapper. Writes go through the manager and are committed only by the unit of
 * work's Save. Close and register both call the printing client's RegisterWorkplace, and close
 * persists its change before that call and undoes it when the call fails.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// Fiscal workplace endpoints. SeltatixAuthorize admits the caller, and each action then checks the
    /// SIFPROG rights itself.
    /// </summary>
    [SeltatixAuthorize]
    [Route("api/v2/fiscal-workplace")]
    [ApiController]
    public class FiscalWorkplaceV2Controller : ControllerBase
    {
        private readonly IFiscalWorkPlaceManager _fiscalWorkPlaceManager;
        private readonly IUserAuthV2Service _userAuthService;
        private readonly IVpaSysParamManager _vpaSysParamManager;
        /// <summary>
        /// Changes made through the managers reach the database only when Save is called on this
        /// unit of work.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ICompanyManager _companyManager;
        private readonly IWFApiPrintingClient _printingClient;
        /// <summary>
        /// Used together with the caller's claims to build the connection data passed to the
        /// printing client.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        private readonly ITPaSysParamManager _tPaSysParamManager;
        private readonly IPAASApiDocumentClient _PAASApiDocumentClient;
        private readonly IMunicipManager _municipManager;
        private readonly IMapper _mapper;
        private readonly IVHeLookPostCodeManager _vHeLookPostCodeManager;

        public FiscalWorkplaceV2Controller(
            IFiscalWorkPlaceManager fiscalWorkPlaceManager,
            IUserAuthV2Service userAuthService,
            IVpaSysParamManager vpaSysParamManager,
            IUnitOfWork unitOfWork,
            ICompanyManager companyManager,
            IWFApiPrintingClient printingClient,
            ISessionCache sessionCache,
            ITPaSysParamManager tPaSysParamManager,
            IPAASApiDocumentClient PAASApiDocumentClient,
            IMunicipManager municipManager,
            IMapper mapper,
            IVHeLookPostCodeManager vHeLookPostCodeManager)
        {
            _fiscalWorkPlaceManager = fiscalWorkPlaceManager;
            _userAuthService = userAuthService;
            _vpaSysParamManager = vpaSysParamManager;
            _unitOfWork = unitOfWork;
            _companyManager = companyManager;
            _printingClient = printingClient;
            _sessionCache = sessionCache;
            _tPaSysParamManager = tPaSysParamManager;
            _PAASApiDocumentClient = PAASApiDocumentClient;
            _municipManager = municipManager;
            _mapper = mapper;
            _vHeLookPostCodeManager = vHeLookPostCodeManager;
        }

        /// <summary>
        /// Hands the request's filter to GetV2, then projects each row to the DTO inside the query.
        /// AsNoTracking keeps the loaded entities out of the change tracker.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult<List<FiscalWorkPlaceDto>>> List([FromQuery] PagedRequestCompanyUnit data)
        {
            if (!CanAccess())
                return Forbid();

            var query = _fiscalWorkPlaceManager.GetV2(data).AsNoTracking();

            var result = await query
                .Select(FiscalWorkplaceMapper.Projection)
                .ToListAsync();

            return Ok(result);
        }

        /// <summary>
        /// Returns 404 when the id is unknown. City is filled from the post code lookup only when
        /// the mapper leaves it null, and Currency comes from the system parameters.
        /// </summary>
        [HttpGet("{id}")]
        public ActionResult<FiscalWorkPlaceDto> Get(string id)
        {
            if (!CanAccess())
                return Forbid();

            var workplace = _fiscalWorkPlaceManager.GetById(id);

            if (workplace == null)
                return NotFound();

            // Only the primary currency of the first system parameter row is read. With no rows,
            // company is null and Currency stays null.
            var company = _vpaSysParamManager.Get().Select(c => new { c.AcPrimCurrency }).FirstOrDefault();

            var result = FiscalWorkplaceMapper.Map(workplace);

            if(result.City == null)
            {
                // Takes the first name that the caller's localization yields for the workplace's
                // post code. If nothing matches, City remains null.
                var city = _vHeLookPostCodeManager.GetFiltered(result.Post, "", UserClaimsHelper.Localization(User)).Select(x => x.AcName).FirstOrDefault();
                result.City = city;
            }

            result.Currency = company?.AcPrimCurrency;

            return Ok(result);
        }

        /// <summary>
        /// Returns the previous or next workplace relative to req.Id, depending on IsPrevious. When
        /// there is none, the response is 200 with a null body rather than 404.
        /// </summary>
        [HttpPost("neighbour")]
        public async Task<ActionResult<FiscalWorkPlaceDto>> FetchNeighbour(FiscalWorkplaceNeighbourRequest req)
        {
            if (!CanAccess())
                return Forbid();

            var workplace = await _fiscalWorkPlaceManager.GetNeighbourAsync(req.Id, req.IsPrevious);
            if (workplace == null)
                return Ok(null);

            var result = FiscalWorkplaceMapper.Map(workplace);
            return Ok(result);
        }

        /// <summary>
        /// Any exception from mapping, inserting or saving is returned as 400 carrying the
        /// exception message.
        /// </summary>
        [HttpPost]
        public IActionResult Insert(FiscalWorkPlaceDto workPlace)
        {
            if (!CanUpdate())
                return Forbid();

            try
            {
                var workplace = FiscalWorkplaceMapper.MapToEntity(workPlace);

                // For ME localization, the VAT code is overwritten with the trimmed registration
                // number of the currently set company, replacing whatever the client sent. If no
                // company is set, it becomes null.
                if (UserClaimsHelper.Localization(User) == Localization.Code.ME)
                {
                    workplace.AcVATCode = _companyManager.GetCurrentlySetCompany()?.AcRegNo?.Trim();
                }

                _fiscalWorkPlaceManager.Insert(workplace, UserClaimsHelper.Id(User));
                // Without this Save, the insert done by the manager is not committed.
                _unitOfWork.Save();

                return Ok(true);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Works like Insert, but first loads the stored workplace by the DTO's Code. It also
        /// applies the same ME override of the VAT code.
        /// </summary>
        [HttpPut]
        public IActionResult Update(FiscalWorkPlaceDto workPlace)
        {
            if (!CanUpdate())
                return Forbid();

            try
            {
                var workPlaceToUpdate = _fiscalWorkPlaceManager.GetById(workPlace.Code);
                // The stored entity is passed to MapToEntity with the DTO, and the returned entity
                // is what gets updated.
                var workplace = FiscalWorkplaceMapper.MapToEntity(workPlace, workPlaceToUpdate);

                if (UserClaimsHelper.Localization(User) == Localization.Code.ME)
                {
                    workplace.AcVATCode = _companyManager.GetCurrentlySetCompany()?.AcRegNo?.Trim();
                }

                _fiscalWorkPlaceManager.Update(workplace, UserClaimsHelper.Id(User));
                _unitOfWork.Save();

                return Ok(true);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Answers 200 with a DeleteResponse even when deletion fails, so callers must read
        /// IsDeleted and Error. No unit-of-work Save is called here.
        /// </summary>
        [HttpPost("remove")]
        public ActionResult<DeleteResponse> Remove(FiscalWorkPlaceDto workPlace)
        {
            if (!CanDelete())
                return Forbid();

            var deleteResponse = new DeleteResponse(); 
            try
            {
                bool IsDeleted = _fiscalWorkPlaceManager.Delete(workPlace.Code);
                deleteResponse.IsDeleted = IsDeleted;
            }
            catch (Exception e)
            {
                // The inner exception's message is preferred when one exists, since it is usually
                // more specific than the outer one.
                deleteResponse.Error = e.InnerException?.Message ?? e.Message;
                deleteResponse.IsDeleted = false;
            }

            return deleteResponse;
        }

        /// <summary>
        /// Closing requires an existing workplace that already has a registration time. Failures
        /// are reported in the response body with a resource key name, not with an HTTP error
        /// status.
        /// </summary>
        [HttpPost("close-workplace")]
        public async Task<ActionResult<WorkPlaceRegistrationResponse>> CloseWorkPlace(FiscalWorkPlaceDto data)
        {
            if (!CanUpdate())
                return Forbid();

            var workPlace = _fiscalWorkPlaceManager.GetById(data.Code);

            // nameof yields the key name "WorkplaceDoesNotExist" as a string, not localized text.
            if (workPlace is null)
                return new WorkPlaceRegistrationResponse()
                {
                    IsSuccessful = false,
                    Errors = nameof(Res.WorkplaceDoesNotExist)
                };

            if (!workPlace.AdRegTime.HasValue)
                return new WorkPlaceRegistrationResponse()
                {
                    IsSuccessful = false,
                    Errors = nameof(Res.WorkplaceNotRegistered)
                };

            // The close is saved before the remote call, so the registration request goes out with
            // the workplace already marked closed in the database.
            workPlace.AdCloseDate = DateTime.Now;
            workPlace.AcCloseType = "Z";
            _fiscalWorkPlaceManager.Update(workPlace, UserClaimsHelper.Id(User));
            _unitOfWork.Save();

            var request = new RegisterWorkplaceRequest()
            {
                FiscOperatorId = UserClaimsHelper.Id(User),
                FiscWorkplaceId = workPlace.AnQid
            };

            // Starts as null so that the finally block can tell a thrown call from a completed
            // one.
            RegisterWorkplaceResponse result = null;
            try
            {
                // If this throws, the finally block reverts the close and the exception still
                // propagates to the caller.
                result = await _printingClient.RegisterWorkplace(
                        UserClaimsHelper.WFApiData(User, _sessionCache),
                        request
                    );
            }
            finally
            {
                // A null or negative result, or a call that throws, reverts the close: the date is
                // cleared and the type becomes "F", not the value it had before the close.
                if (result is null || !result.Result)
                {
                    workPlace.AdCloseDate = null;
                    workPlace.AcCloseType = "F";
                    _fiscalWorkPlaceManager.Update(workPlace, UserClaimsHelper.Id(User));
                    _unitOfWork.Save();
                }
            }

            // With no result, Errors is the WorkplaceRegistrationFailed key. With a result, Errors
            // is the result's own Error, which may be null on success.
            return new WorkPlaceRegistrationResponse()
            {
                IsSuccessful = result?.Result ?? false,
                Errors = result?.Error ?? nameof(Res.WorkplaceRegistrationFailed)
            };
        }

        /// <summary>
        /// Sends the same registration request as CloseWorkPlace but changes nothing on the
        /// workplace. It does not check AdRegTime, and exceptions from the client are not caught.
        /// </summary>
        [HttpPost("register-workplace")]
        public async Task<ActionResult<WorkPlaceRegistrationResponse>> RegisterWorkPlace(FiscalWorkPlaceDto data)
        {
            if (!CanUpdate())
                return Forbid();

            var workPlace = _fiscalWorkPlaceManager.GetById(data.Code);

            if (workPlace is null)
                return new WorkPlaceRegistrationResponse()
                {
                    IsSuccessful = false,
                    Errors = nameof(Res.WorkplaceDoesNotExist)
                };

            var request = new RegisterWorkplaceRequest()
            {
                FiscOperatorId = UserClaimsHelper.Id(User),
                FiscWorkplaceId = workPlace.AnQid
            };

            var result = await _printingClient.RegisterWorkplace(
                    UserClaimsHelper.WFApiData(User, _sessionCache),
                    request
                );

            return new WorkPlaceRegistrationResponse()
            {
                IsSuccessful = result?.Result ?? false,
                Errors = result?.Error ?? nameof(Res.WorkplaceRegistrationFailed)
            };
        }

        /// <summary>
        /// Lists municipalities matching the search text as code/name pairs. A query that matches
        /// nothing gives an empty list with 200.
        /// </summary>
        [HttpGet("municipality")]
        public async Task<ActionResult<List<ValueLabelDtoV2<string>>>> GetMunicipality(string search)
        {
            if (!CanAccess())
                return Forbid();

            var query = _municipManager.GetFiltered(search).AsNoTracking();

            // NotFound is reached only when GetFiltered itself returns null.
            if (query is not null)
            {
                var result = await query
                    .Select(x => new ValueLabelDtoV2<string>
                    {
                        Value = x.AcMunicipCode,
                        Label = x.AcName
                    })
                    .ToListAsync();

                return result;
            }

            return NotFound();
        }

        /// <summary>
        /// A caller with any granule is always denied. For example, a user holding SIFPROG read
        /// rights plus a granule gets false.
        /// </summary>
        private bool CanAccess()
        {
            return !_userAuthService.HasAnyGranule() && _userAuthService.CanRead("SIFPROG");
        }

        private bool CanUpdate()
        {
            return !_userAuthService.HasAnyGranule() && _userAuthService.CanWrite("SIFPROG");
        }

        private bool CanDelete()
        {
            return !_userAuthService.HasAnyGranule() && _userAuthService.CanDelete("SIFPROG");
        }
    }
}
