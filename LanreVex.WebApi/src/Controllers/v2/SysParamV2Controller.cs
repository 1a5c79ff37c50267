/*
 * Serves one authenticated GET that returns the system parameters as a SysParamDto. The manager's
 * Get result is projected through AutoMapper, and only the first row is returned, or null when
 * there are no rows.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Linq;

namespace LanreVex.WebApi.Controllers.v2;

[Authorize]
[Route("api/v2/sys-param")]
public class SysParamV2Controller : ControllerBase
{
    private readonly IVpaSysParamManager _vpaSysParamManager;
    private readonly IMapper _mapper;

    public SysParamV2Controller(IVpaSysParamManager vpaSysParamManager, IMapper mapper)
    {
        _vpaSysParamManager = vpaSysParamManager;
        _mapper = mapper;
    }

    [HttpGet]
    public SysParamDto Get()
    {
        return _mapper.ProjectTo<SysParamDto>(_vpaSysParamManager.Get()).FirstOrDefault();
    }
}
