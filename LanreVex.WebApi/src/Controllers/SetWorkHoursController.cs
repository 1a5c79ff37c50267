using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApi.Controllers;

[Route("api/v1/set-work-hours")]
public class SetWorkHoursController : PantheonController
{
    /// <summary>
    /// Calendar type used for colour lookups and as the fallback entry type when none can be
    /// resolved.
    /// </summary>
    private const string DefaultCalendarType = "6";
    
    private readonly IUnitOfWork _unitOfWork;
    private readonly ITHeHourWorkMManager _tHeHourWorkMManager;
    private readonly ITHeHourWorkManager _tHeHourWorkManager;
    private readonly ITPASetCalendarEntryTypeManager _tPASetCalendarEntryTypeManager;

    public SetWorkHoursController(
        IUnitOfWork unitOfWork,
        ITHeHourWorkMManager tHeHourWorkMManager,
        ITHeHourWorkManager tHeHourWorkManager,
        ITPASetCalendarEntryTypeManager tPASetCalendarEntryTypeManager)
    {
        _unitOfWork = unitOfWork;
        _tHeHourWorkMManager = tHeHourWorkMManager;
        _tHeHourWorkManager = tHeHourWorkManager;
        _tPASetCalendarEntryTypeManager = tPASetCalendarEntryTypeManager;
    }

    /// <summary>
    ///     Returns paged list of set work hours.
    /// </summary>
    /// <param name="request">Request model</param>
    /// <response code="200">Request processed successfully.</response>
    /// <response code="500">Request not processed due an unexpected error.</response>
    /// <returns>Paged list</returns>
    [HttpGet]
    public ActionResult<PagedResult<TaHourWorkMShort>> Get([FromQuery] TaHourWorkMRequest request)
        => _tHeHourWorkMManager.GetPagedResult(request);

    /// <summary>
    ///     Returns set work hours.
    /// </summary>
    /// <param name="acCode">Set work hours code.</param>
    /// <response code="200">Request processed successfully.</response>
    /// <response code="500">Request not processed due an unexpected error.</response>
    /// <returns>Response model with the provided code</returns>
    [HttpGet("{acCode}")]
    public ActionResult<TaHourWorkM> GetByAcCode(string acCode)
    {
        var data = _tHeHourWorkMManager.GetByAcCode(acCode);
        // A missing code yields a null result instead of a 404.
        if (data == null) return null;
        data.Items = _tHeHourWorkManager.GetItems(data.AcCode).ToList();

        // Only active entry types ("T") of the default calendar type supply colours.
        var list = _tPASetCalendarEntryTypeManager.GetEntryTypes(DefaultCalendarType).Where(x => x.AcActive == "T").AsEnumerable();

        // Each item takes the background colour of the first active type whose AcSetOf equals its
        // Et; items with no match, or a match without a colour, keep a null BackColorHex.
        foreach (var item in data.Items)
            item.BackColorHex = list.FirstOrDefault(x => x.AcSetOf == item.Et)?.AnColorBack.ToHexColor();

        return data;
    }

    /// <summary>
    ///     Returns lookup items for types and shifts.
    /// </summary>
    /// <response code="200">Request processed successfully.</response>
    /// <response code="500">Request not processed due an unexpected error.</response>
    /// <returns>List of lookup items</returns>
    [HttpGet("calendar-entry-types/{type}/{searchTerm?}")]
    public ActionResult<IEnumerable<LookupItemResponse>> GetCalendarEntryTypes(string type, string searchTerm = "")
        => _tPASetCalendarEntryTypeManager.GetLookups(type, searchTerm).ToList();

    /// <summary>
    ///     Returns lookup items.
    /// </summary>
    /// <response code="200">Request processed successfully.</response>
    /// <response code="500">Request not processed due an unexpected error.</response>
    /// <returns>List of lookup items</returns>
    [HttpGet("lookup-items")]
    public ActionResult<IEnumerable<LookupItemResponse>> GetLookupItems()
        => _tHeHourWorkManager.GetLookups().ToList();

    /// <summary>
    ///     Deletes workHour item.
    /// </summary>
    /// <param name="anQid">Id value</param>
    /// <param name="delayDays">Delay in days</param>
    /// <response code="200">Request processed successfully.</response>
    /// <response code="500">Request not processed due an unexpected error.</response>
    /// <returns>200 on success</returns>
    [HttpDelete("item/{anQid}/{delayDays}")]
    public ActionResult<StatusResponse> DeleteItem(int anQid, int delayDays)
    {
        var model = _tHeHourWorkMManager.GetByAnQid(anQid);
        // Deleting an unknown id still answers Ok, so repeated deletes behave the same as the
        // first one.
        if (model == null) return StatusResponse.Ok();

        // The delete works on the schedule's AcCode, not on the single id passed in; delayDays is
        // handed on unchanged.
        _tHeHourWorkManager.Delete(model.AcCode, delayDays);
        _unitOfWork.Save();
        return StatusResponse.Ok();
    }
    
    /// <summary>
    ///     Saves workHour.
    /// </summary>
    /// <param name="model">Request model</param>
    /// <response code="200">Request processed successfully.</response>
    /// <response code="500">Request not processed due an unexpected error.</response>
    /// <returns>Saved work hours</returns>
    [HttpPost]
    public ActionResult<TaHourWorkM> Save(TaHourWorkM model)
    {
        // The code is trimmed before saving, so " A1 " and "A1" are stored as the same code.
        model.AcCode = model.AcCode?.Trim();
        var m = _tHeHourWorkMManager.Save(model, UserClaimsHelper.Id(User));
        // Changes are committed before the re-read, so the returned model reflects the stored row.
        _unitOfWork.Save();
        if (m == null) return null;
        
        return _tHeHourWorkMManager.GetByAnQid(m.AnQid)?.ToResponseModel();
    }

    /// <summary>
    ///     Saves work hour item.
    /// </summary>
    /// <param name="model">Request model</param>
    /// <response code="200">Request processed successfully.</response>
    /// <response code="500">Request not processed due an unexpected error.</response>
    /// <returns>Ok on success, not ok if the item overlaps another one</returns>
    [HttpPost("item")]
    public ActionResult<StatusResponse> SaveItem(TaHourWorkSave model)
    {
        // The null-conditional only guards this lookup; the next statement reads model.EtType
        // directly, so a null body throws there rather than returning a status.
        var workHours = _tHeHourWorkMManager.GetByAcCode(model?.AcCode);

        // Entry type resolution order: an explicit EtType wins, otherwise the type looked up from
        // Et, otherwise the type looked up from ShiftType, falling back to DefaultCalendarType
        // when a lookup returns null.
        var etType = !string.IsNullOrEmpty(model.EtType)
            ? model.EtType
            : !string.IsNullOrEmpty(model.Et)
                ? _tPASetCalendarEntryTypeManager.GetEtType(model.Et) ?? DefaultCalendarType
                : _tPASetCalendarEntryTypeManager.GetEtType(model.ShiftType) ?? DefaultCalendarType;
        
        // The overlap check runs before the header check, so an overlapping item is refused even
        // when no schedule exists for its code.
        if (_tHeHourWorkManager.CheckOverlap(model)) return StatusResponse.NotOk();

        // When no schedule matches AcCode nothing is saved, yet the call still answers Ok.
        if (workHours != null)
        {
            _tHeHourWorkManager.Save(model, etType, UserClaimsHelper.Id(User));
            _unitOfWork.Save();
        }
        
        return StatusResponse.Ok();
    }
}
