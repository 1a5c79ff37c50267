/*
 * Lets the current user switch request tracing on or off and read the current trace key. Both
 * actions call the trace client with the user's Pantheon web API token.
 */
namespace LanreVex.BackOffice.Controllers;

using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Helpers;
using LanreVex.WebClient.PantheonApi.Interfaces;

public class TraceController : Controller
{
    private readonly IPantheonApiTraceClient _pantheonApiTraceClient;

    public TraceController(IPantheonApiTraceClient pantheonApiTraceClient)
    {
        _pantheonApiTraceClient = pantheonApiTraceClient;
    }

    [HttpGet]
    public async Task<JsonResult> ToggleTrace()
    {
        var traceKey = await _pantheonApiTraceClient.GetTraceKey(CurrentUser.PantheonWebApiToken);

        // A non-empty key means tracing is on, so it is turned off and an empty string is
        // returned. Otherwise tracing is turned on and the trace URL returned by SetTraceKey is
        // sent back.
        if (!string.IsNullOrEmpty(traceKey))
        {
            await _pantheonApiTraceClient.SetTraceKey(CurrentUser.PantheonWebApiToken, false);
            return Json(string.Empty, JsonRequestBehavior.AllowGet);
        }
        else
        {
            var traceUrl = await _pantheonApiTraceClient.SetTraceKey(CurrentUser.PantheonWebApiToken, true);
            return Json(traceUrl, JsonRequestBehavior.AllowGet);
        }
    }

    [HttpGet]
    public async Task<JsonResult> GetTraceKey()
    {
        // The client gets the key as stored, which may be empty when tracing is off.
        var traceKey = await _pantheonApiTraceClient.GetTraceKey(CurrentUser.PantheonWebApiToken);
        return Json(traceKey, JsonRequestBehavior.AllowGet);
    }
}
