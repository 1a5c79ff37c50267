/*
 * Serves read-only department lists, one of them filtered by an optional search term. Each action
 * asks the department manager for entities and maps them to PaDepartment contracts with AutoMapper
 * before returning them.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class DepartmentController : ControllerBase
{
    private readonly AppSettings _appSettings;
    private readonly IDepartmentManager _departmentManager;
    private readonly IMapper _mapper;
    public DepartmentController(IOptions<AppSettings> appSettings,
        IDepartmentManager departmentManager,
        IMapper mapper)
    {
        _appSettings = appSettings.Value;
        _departmentManager = departmentManager;
        _mapper = mapper;
    }

    [HttpGet]
    [Route("GetFiltered/{search?}")]
    public ActionResult<IEnumerable<PaDepartment>> GetFiltered(string search = "")
    {
        // When the route has no search segment, search is the empty string; how that filters is up
        // to the manager.
        var departments = _departmentManager.GetFiltered(search);
        List<PaDepartment> paDepartments = _mapper.Map<List<PaDepartment>>(departments);
        return paDepartments;
    }

    [HttpGet]
    public ActionResult<IEnumerable<PaDepartment>> Get()
    {
        // AsNoTracking reads the rows without change tracking, since they are only mapped and
        // returned.
        var departments = _departmentManager.Get().AsNoTracking();
        if (departments != null)
        {
            return _mapper.Map<List<PaDepartment>>(departments);
        }
        else
        {
            return NotFound();
        }
    }
}
