/*
 * Forwards cloud support requests to IObvoVoService and returns its response unchanged. Each
 * action awaits exactly one service call, and the controller keeps no state besides the injected
 * service.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers;

[ApiController]
[Route("api/v1/cloud-support")]
public class CloudSupportController : ControllerBase
{
    private readonly IObvoVoService _obvoVoService;

    public CloudSupportController(IObvoVoService obvoVoService)
    {
        _obvoVoService = obvoVoService;
    }

    [HttpPost]
    [Route("activate-support")]
    public async Task<SELTATIX.ObvoVo.Contracts.ActivateSupportResponse> ActiveSupport(
        [FromBody] CloudSupportActivateRequest req)
    {
        var result = await _obvoVoService.ActivateSupport(req);
        return result;
    }

    [HttpPost]
    [Route("host-support")]
    public async Task<SELTATIX.ObvoVo.Contracts.HostSupportResponse> HostSupport(
        [FromBody] SELTATIX.ObvoVo.Contracts.HostSupportRequest req)
    {
        var result = await _obvoVoService.HostSupport(req);
        return result;
    }

    [HttpPost]
    [Route("host-support-loggedin")]
    public async Task<SELTATIX.ObvoVo.Contracts.HostSupportLoggedInResponse> HostSupportLoggedIn(
        [FromBody] SELTATIX.ObvoVo.Contracts.HostSupportLoggedInRequest req)
    {
        var result = await _obvoVoService.HostSupportLoggedIn(req);
        return result;
    }
}
