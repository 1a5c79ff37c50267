/*
 * Returns the event types from the event type manager for an optional type as a list of lookup
 * items.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Route("api/v1/account-numbers")]
public class AccountNumbersController : PantheonController
{
    private readonly ITHeSetEventTypeManager _setEventTypeManager;

    public AccountNumbersController(
        ITHeSetEventTypeManager setEventTypeManager)
    {
        _setEventTypeManager = setEventTypeManager;
    }

    /// <summary>
    /// Both routes reach this action; without the type segment, type binds from the query string if
    /// given, otherwise it is null.
    /// </summary>
    [HttpGet("lookup-items")]
    [HttpGet("lookup-items/{type}")]
    public ActionResult<IEnumerable<LookupItemResponse>> GetAccountNumbers(string type)
    {
        var result = _setEventTypeManager.GetEventTypes(type);
        return result.ToLookupItems().ToList();
    }
}
