/*
 * Exposes the installment plan of a document, addressed by its acKey, to authorized users:
 * listing, generating, editing one installment, clearing the plan and fetching a printed contract.
 * Reads and writes go through the installments manager. The update and clear actions save the unit
 * of work themselves to persist their changes. The contract print is handed to a printing client
 * that receives credentials derived from the caller and the session cache.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class InstallmentsController : ControllerBase
{
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IInstallmentsManager _installmentsManager;
    private readonly IWFApiPrintingClient _wFApiPrintingClient;
    private readonly ILogger<AuthenticationController> _logger;
    private readonly ISessionCache _sessionCache;

    public InstallmentsController(IMapper mapper, IUnitOfWork unitOfWork, IInstallmentsManager installmentsManager, IWFApiPrintingClient wFApiPrintingClient, ILogger<AuthenticationController> logger, ISessionCache sessionCache)
    {
        _mapper = mapper;
        _unitOfWork = unitOfWork;
        _installmentsManager = installmentsManager;
        _wFApiPrintingClient = wFApiPrintingClient;
        _logger = logger;
        _sessionCache = sessionCache;
    }

    [HttpGet("{acKey}")]
    public ActionResult<List<PaMoveInstPay>> GetMoveInstallments(string acKey)
    {
        var result = _installmentsManager.GetMoveInstallments(acKey);

        return _mapper.Map<List<PaMoveInstPay>>(result);
    }
    
    [HttpPut()]
    public ActionResult<InstallmentsCreateResponse> CreateMoveInstallments(InstallmentsCreateRequest model)
    {
        var result = new InstallmentsCreateResponse();
        // Success reflects only what the manager reports; on failure Installments is not filled
        // in.
        result.Succcess = _installmentsManager.CreateMoveInstallments(model);

        if (result.Succcess)
        {
            // After a successful creation the installments are read back by the same key, so the
            // caller receives the new rows in the same response.
            var installments = _installmentsManager.GetMoveInstallments(model.AcKey);
            result.Installments = _mapper.Map<List<PaMoveInstPay>>(installments);
        }

        return result;
    }
    
    [HttpPost()]
    public ActionResult<bool> UpdateInstallment(PaMoveInstPay model)
    {
        try
        {
            var installment = _installmentsManager.GetInstallment(model.AnQid);
            if (installment != null)
            {
                // Maps the incoming values onto the loaded entity rather than onto a new object,
                // so the existing record is changed in place and fields the mapping does not cover
                // keep their stored values.
                var thePamoveInstallment = _mapper.Map<PaMoveInstPay, THeMoveInstPay>(model, installment);
                _installmentsManager.UpdateInstallment(thePamoveInstallment);

                // Persists the change; a missing installment or any exception, including one
                // thrown while saving, makes the action return false instead of an error response.
                _unitOfWork.Save();
                
                return true;
            }
        }
        catch (Exception)
        {
        }

        return false;
    }
    
    [HttpDelete("{acKey}")]
    public ActionResult<bool> ClearMoveInstallments(string acKey)
    {
        try
        {
            // Asks the manager to remove the installments for the key and saves; any exception
            // yields false, so the caller gets no reason for a failure.
            _installmentsManager.DeleteMoveInstallments(acKey);
            
            _unitOfWork.Save();
            return true;
        }
        catch (Exception)
        {
        }

        return false;
    }
    
    [HttpGet("Contract/{acKey}")]
    public async Task<ActionResult<PrintingErrorResponse>> MoveInstallmentsContract(string acKey)
    {
        const string movementReportKey = "20B";

        // Requests the report with the fixed key as a PDF for this document, tagged with the
        // current user's id, and returns the printing client's response to the caller unchanged.
        var report = await _wFApiPrintingClient.GetPrintByAcKey(User.WFApiData(_sessionCache),
            new PrintingAcKeyRequest { ReportKey = movementReportKey, ExportExt = ".pdf", DocumentKey = acKey, OperatorId = User.Id() }, null);

        return report;
    }
}
