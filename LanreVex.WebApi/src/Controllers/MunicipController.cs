/*
 * Serves read-only lookups of Municip records through IMunicipManager, mapping each result to
 * PaMunicip and answering 404 whenever the manager returns null. Nothing is written, so no unit of
 * work or logging is used.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Controllers
{
  [Authorize]
  [ApiController]
  [Route("api/[controller]")]
  public class MunicipController : ControllerBase
  {
    private readonly IMunicipManager _municipManager;
    private readonly IMapper         _mapper;
    public MunicipController(IMunicipManager municipManager, IMapper mapper)
    {
      _municipManager             = municipManager;
      _mapper                     = mapper;
    }

    [HttpGet]
    [Route("GetAll")]
    public ActionResult<IEnumerable<PaMunicip>> GetAll()
    {
      var municips = _municipManager.GetAll();
      if (municips != null)
        return _mapper.Map<List<PaMunicip>>(municips);
      else
        return NotFound();
    }

    [HttpGet]
    [Route("GetFiltered")]
    public ActionResult<IEnumerable<PaMunicip>> GetFiltered(string search)
    {
      // search is bound from the query string and passed on as is, so it is null when the
      // parameter is omitted; an empty match list still returns 200.
      var municips = _municipManager.GetFiltered(search);
      if (municips != null)
        return _mapper.Map<List<PaMunicip>>(municips);
      else
        return NotFound();
    }

    [HttpGet]
    [Route("GetById/{id}")]
    public ActionResult<PaMunicip> GetById(string id)
    {
      // The id is taken from the route as a string, not parsed as a number.
      var municip = _municipManager.GetById(id);
      if (municip != null)
        return _mapper.Map<PaMunicip>(municip);
      else
        return NotFound();
    }

    [HttpGet]
    [Route("GetByName/{name}")]
    public ActionResult<PaMunicip> GetByName(string name)
    {
      // Only one record comes back for a name, so any choice among several matches is made by the
      // manager.
      var municip = _municipManager.GetByName(name);
      if (municip != null)
        return _mapper.Map<PaMunicip>(municip);
      else
        return NotFound();
    }
  }
}
