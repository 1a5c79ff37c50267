/*
 * Exposes cash register operations over the domain managers: journal printing, journal creation,
 * payment lookup, filtering of cancelled invoices, and deletion. Manager results are converted to
 * response contracts with AutoMapper. The user id for a new journal comes from the request's
 * claims. Only the payment lookup and the delete catch exceptions; both write a LogModelOut record
 * and answer 404. Deletion is the only path that commits through the shared IUnitOfWork.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using AutoMapper;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CashRegController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ICashRegManager _cashRegManager;
        private readonly IVPxPosxstornoManager _vPxPosxstornoManager;
        private readonly IMapper _mapper;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly IUnitOfWork _unitOfWork;

        public CashRegController(
            IOptions<AppSettings> appSettings, 
            ICashRegManager cashRegManager, 
            IVPxPosxstornoManager vPxPosxstornoManager, 
            IMapper mapper, 
            ILogger<AuthenticationController> logger, 
            IUnitOfWork unitOfWork)
        {
            _appSettings = appSettings.Value;
            _cashRegManager = cashRegManager;
            _vPxPosxstornoManager = vPxPosxstornoManager;
            _mapper = mapper;
            _logger = logger;
            _unitOfWork = unitOfWork;
        }

        [HttpGet("{acKey}")]
        public JournalForPrintResult GetJournalForPrint([FromRoute] string acKey)
        {
            // The manager's journal is mapped to JournalForPrintResult. No error handling is
            // applied, so an exception here surfaces to the framework.
            return _mapper.Map<JournalForPrintResult>(_cashRegManager.GetJournalForPrint(acKey));
        }

        [HttpPost]
        public string CreateJournal(CashRegCreate data)
        {
            // The journal is created for the current user's id from the claims, and the id the
            // manager returns is passed back as a plain string.
            return _cashRegManager.CreateJournal(data.DocType, data.DateTo, data.AcKeyTo, UserClaimsHelper.Id(User));
        }

        [HttpPost]
        [Route("CreateJournalItem")]
        public ActionResult<JournalItemCreateResponse> CreateJournalItem(CashRegCreate data)
        {
            // This makes the same CreateJournal call as the base POST but wraps the outcome in a
            // response object.
            var journalId = _cashRegManager.CreateJournal(data.DocType, data.DateTo, data.AcKeyTo, UserClaimsHelper.Id(User));

            // Success is inferred only from the returned id. A null or empty id gives Success
            // false, with that same id echoed back.
            return Ok(new JournalItemCreateResponse { Success = !string.IsNullOrEmpty(journalId), JournalId = journalId });
        }

        [HttpGet]
        [Route("GetCasgRegPayments/{acKey}")]
        public ActionResult<List<CashRegPaymentDto>> GetCasgRegPayments(string acKey)
        {
            try
            {
                // The manager receives both the raw key and the form produced by
                // InvoiceHelper.FormatAcKey.
                return _mapper.Map<List<CashRegPaymentDto>>(_cashRegManager.GetCashRegPayments(acKey, InvoiceHelper.FormatAcKey(acKey)));
            }
            catch (Exception ex)
            {

                _logger.LogError(new LogModelOut
                {
                    Action = "CashReg.GetCasgRegPayments",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(HttpContext.User),
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Error,
                    LogLevel = (int)LogLevel.Error,
                    UserName = UserClaimsHelper.Username(HttpContext.User)
                });
                // Any exception during lookup or mapping is answered as 404 after logging, not as
                // a 500.
                return NotFound();
            }
        }

        [HttpGet]
        [Route("GetFilteredCancelInvoices/{search?}")]
        public ActionResult<System.Collections.Generic.IEnumerable<PaCancelInvoiceData>> GetFilteredCancelInvoices(string search = "")
        {
            // The search segment is optional in the route; when it is omitted, an empty string is
            // passed to GetFiltered.
            System.Linq.IQueryable<LanreVex.WebApiDomain.Models.VPxPosxstorno> invoices = _vPxPosxstornoManager.GetFiltered(search);
            if (invoices is not null)
            {
                // Mapping to a List enumerates the query, so the filtered rows are read at this
                // point.
                return _mapper.Map<System.Collections.Generic.List<PaCancelInvoiceData>>(invoices);
            }
            else
            {
                return NotFound();
            }
        }

        [HttpGet]
        [Route("DeleteCashRegByAcKeyAndType/{acKey}/{type}")]
        public ActionResult<bool> DeleteCashRegByAcKeyAndType(string acKey, string type)
        {
            try
            {
                _cashRegManager.Delete(acKey, type);
                // Save commits the deletion; if Delete throws, Save is skipped and nothing is
                // committed here.
                _unitOfWork.Save();
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut
                {
                    Action = "CashReg.DeleteCashRegByAcKeyAndType",
                    Area = (int)AreaType.WebApi,
                    Domain = UserClaimsHelper.Domain(HttpContext.User),
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Error,
                    LogLevel = (int)LogLevel.Error,
                    UserName = UserClaimsHelper.Username(HttpContext.User)
                });
                // A failed delete is logged and reported as 404; the action otherwise returns
                // true.
                return NotFound();
            }
        }
    }
}
