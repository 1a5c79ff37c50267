using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers.v2;

/// <summary>
/// Access goes through SeltatixAuthorize, not the standard Authorize attribute used on the other v2
/// controllers.
/// </summary>
[SeltatixAuthorize]
[Route("api/v2/sys-info")]
public class SysInfoV2Controller : ControllerBase
{
    private readonly ISysInfoV2Service _sysInfoService;

    public SysInfoV2Controller(ISysInfoV2Service sysInfoService)
    {
        _sysInfoService = sysInfoService;
    }

    [HttpGet]
    public async Task<SysInfoV2> GetVersionInfo()
    {
        // The service result is passed through unchanged.
        var info = await _sysInfoService.GetVersionInfo();
        return info;
    }
}
