/*
 * Exposes HTTP endpoints for reading and changing the night shift settings, the work shifts tied
 * to them and the entry types excluded from them, and hands the actual work to the injected
 * settings service. Write actions validate the request first and pass the caller's id, read from
 * the user claims, to the service. They then call the unit of work's Save, so changes are
 * committed only when the service call returns without throwing. Every action catches any
 * exception, records its message through LogError under the action's name, and answers 400 with a
 * body of the same type as a success: an empty object, an empty list or false.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;

namespace LanreVex.WebApi.Controllers.v2;

/// <summary>
/// All routes here sit under api/v2/night-shift-settings, and the work-shift and
/// night-entry-type-except actions add their own sub-paths.
/// </summary>
[SeltatixAuthorize]
[Route("api/v2/night-shift-settings")]
public class NightShiftSettingsV2Controller : PantheonController
{
    /// <summary>
    /// Does all reads and writes, so the controller itself holds no settings state between
    /// requests.
    /// </summary>
    private readonly INightShiftSettingsV2Service _nightShiftSettingsService;
    private readonly ILogger<NightShiftSettingsV2Controller> _logger;
    /// <summary>
    /// Each write action commits through this after its service call, and the read actions never
    /// call it.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;

    public NightShiftSettingsV2Controller(
        INightShiftSettingsV2Service nightShiftSettingsService,
        ILogger<NightShiftSettingsV2Controller> logger,
        IUnitOfWork unitOfWork)
    {
        _nightShiftSettingsService = nightShiftSettingsService;
        _logger = logger;
        _unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Retorna as configurações de adicional noturno do sistema
    /// </summary>
    [HttpGet]
    public ActionResult<NightShiftSettingsDto> GetSettings()
    {
        try
        {
            var settings = _nightShiftSettingsService.GetSettings();
            return Ok(settings);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.GetSettings", ex.Message);
            // A failure still returns a settings DTO, built with its default constructor, so the
            // client gets the same shape with status 400.
            return BadRequest(new NightShiftSettingsDto());
        }
    }

    /// <summary>
    /// Retorna os tipos de jornada (work shifts) que correspondem as configurações do SELTATIX
    /// </summary>
    [HttpGet("work-shifts")]
    public ActionResult<IEnumerable<NightShiftWorkShiftDto>> GetSelectedWorkShifts()
    {
        try
        {
            var workShifts = _nightShiftSettingsService.GetSelectedWorkShifts();
            return Ok(workShifts);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.GetSelectedWorkShifts", ex.Message);
            return BadRequest(new List<NightShiftWorkShiftDto>());
        }
    }

    /// <summary>
    /// Adiciona uma nova jornada ao noturno
    /// </summary>
    [HttpPost("work-shifts")]
    public ActionResult<bool> AddWorkShift([FromBody] NightShiftWorkShiftAddRequest request)
    {
        try
        {
            // A null body or an empty work shift code is refused with 400 and false before the
            // service is reached, so nothing is saved.
            if (request == null || string.IsNullOrEmpty(request.AcWorkShift))
            {
                return BadRequest(false);
            }

            // The boolean from the service is returned unchanged, and Save below runs whether it
            // is true or false.
            var success = _nightShiftSettingsService.AddWorkShift(
                request.AcWorkShift,
                UserClaimsHelper.Id(User));

            // Runs only after the service call returns, because an exception jumps straight to the
            // catch and skips Save.
            _unitOfWork.Save();
            return Ok(success);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.AddWorkShift", ex.Message);
            return BadRequest(false);
        }
    }

    /// <summary>
    /// Atualiza uma jornada existente no adicional noturno
    /// </summary>
    [HttpPut("work-shifts")]
    public ActionResult<bool> UpdateWorkShift([FromBody] NightShiftWorkShiftUpdateRequest request)
    {
        try
        {
            // Both codes are required, since the old one picks the shift to change and the new one
            // replaces it, and either being null or empty gives 400.
            if (request == null || string.IsNullOrEmpty(request.OldAcWorkShift) || string.IsNullOrEmpty(request.NewAcWorkShift))
            {
                return BadRequest(false);
            }

            var success = _nightShiftSettingsService.UpdateWorkShift(
                request.OldAcWorkShift,
                request.NewAcWorkShift,
                UserClaimsHelper.Id(User));

            _unitOfWork.Save();
            return Ok(success);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.UpdateWorkShift", ex.Message);
            return BadRequest(false);
        }
    }

    /// <summary>
    /// Remove uma jornada do adicional noturno
    /// </summary>
    [HttpDelete("work-shifts/{acWorkShift}")]
    public ActionResult<bool> DeleteWorkShift(string acWorkShift)
    {
        try
        {
            // The code comes from the route segment, so DELETE on work-shifts/ABC passes "ABC"
            // here.
            if (string.IsNullOrEmpty(acWorkShift))
            {
                return BadRequest(false);
            }

            var success = _nightShiftSettingsService.DeleteWorkShift(
                acWorkShift,
                UserClaimsHelper.Id(User));

            // Commits the removal only when DeleteWorkShift returned without throwing.
            _unitOfWork.Save();
            return Ok(success);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.DeleteWorkShift", ex.Message);
            return BadRequest(false);
        }
    }

    /// <summary>
    /// Atualiza as configurações de adicional noturno
    /// </summary>
    [HttpPut]
    public ActionResult<bool> UpdateSettings([FromBody] NightShiftSettingsUpdateRequest request)
    {
        try
        {
            // Only a null body is checked here, and the fields go to the service as one request
            // object.
            if (request == null)
            {
                return BadRequest(false);
            }

            // Unlike the work shift actions, the whole request is passed through rather than
            // single fields.
            var success = _nightShiftSettingsService.UpdateSettings(
                request,
                UserClaimsHelper.Id(User));

            _unitOfWork.Save();
            return Ok(success);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.UpdateSettings", ex.Message);
            return BadRequest(false);
        }
    }

    // ========== Endpoints CRUD para Night Entry Type Except ==========

    /// <summary>
    /// Retorna os tipos de evento que serão excluídos do adicional noturno
    /// </summary>
    [HttpGet("night-entry-type-except")]
    public ActionResult<IEnumerable<NightEntryTypeExceptItemDto>> GetNightEntryTypeExcepts()
    {
        try
        {
            var excepts = _nightShiftSettingsService.GetNightEntryTypeExcepts();
            return Ok(excepts);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.GetNightEntryTypeExcepts", ex.Message);
            // On failure the client gets an empty list with 400, the same shape as an empty
            // success.
            return BadRequest(new List<NightEntryTypeExceptItemDto>());
        }
    }

    /// <summary>
    /// Adiciona um novo tipo de evento às exceções do adicional noturno
    /// </summary>
    [HttpPost("night-entry-type-except")]
    public ActionResult<bool> AddNightEntryType([FromBody] NightEntryTypeAddRequest request)
    {
        try
        {
            // Only AcSetOf is checked here, and the whole request object goes to the service.
            if (request == null || string.IsNullOrEmpty(request.AcSetOf))
            {
                return BadRequest(false);
            }

            var success = _nightShiftSettingsService.AddNightEntryType(request, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            return Ok(success);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.AddNightEntryType", ex.Message);
            return BadRequest(false);
        }
    }

    /// <summary>
    /// Atualiza um tipo de evento existente nas exceções do adicional noturno
    /// </summary>
    [HttpPut("night-entry-type-except")]
    public ActionResult<bool> UpdateNightEntryType([FromBody] NightEntryTypeUpdateRequest request)
    {
        try
        {
            // Both the old and the new set code must be present, mirroring the check in
            // UpdateWorkShift.
            if (request == null || string.IsNullOrEmpty(request.OldAcSetOf) || string.IsNullOrEmpty(request.NewAcSetOf))
            {
                return BadRequest(false);
            }

            var success = _nightShiftSettingsService.UpdateNightEntryType(request, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            return Ok(success);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.UpdateNightEntryType", ex.Message);
            return BadRequest(false);
        }
    }

    /// <summary>
    /// Remove um tipo de evento das exceções do adicional noturno
    /// </summary>
    [HttpDelete("night-entry-type-except/{acSetOf}")]
    public ActionResult<bool> DeleteNightEntryType(string acSetOf)
    {
        try
        {
            // Empty or missing route values are refused before the service is called, so no Save
            // happens.
            if (string.IsNullOrEmpty(acSetOf))
            {
                return BadRequest(false);
            }

            var success = _nightShiftSettingsService.DeleteNightEntryType(acSetOf, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
            return Ok(success);
        }
        catch (Exception ex)
        {
            LogError("NightShiftSettings.DeleteNightEntryType", ex.Message);
            return BadRequest(false);
        }
    }

    /// <summary>
    /// Builds a structured error entry for the HR area with the domain and user name taken from the
    /// current user's claims, and keeps only the exception message, not its type or stack trace.
    /// </summary>
    private void LogError(string action, string message)
    {
        // The enums are cast to int, so the log model stores their numeric values rather than
        // their names.
        _logger.LogError(new LogModelOut
        {
            Action = action,
            Area = (int)LogAreaType.HR,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = (int)LogLevel.Error,
            Message = message,
            Status = (int)LogStatusType.Error,
            UserName = UserClaimsHelper.Username(User)
        });
    }
}
