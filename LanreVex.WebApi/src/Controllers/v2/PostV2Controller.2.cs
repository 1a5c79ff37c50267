/*
 * Exposes v2 HTTP endpoints for postal codes: a lookup filtered by search text, country and the
 * caller's localization, a check that reports which submitted codes are not on record, and
 * creation of a new code. Reads go through the lookup and post managers, and Create stages the new
 * row and then commits it with a single _unitOfWork.Save call.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain;
using Interf = LanreVex.WebApiDomain.Managers.Interfaces;
using Contracts = LanreVex.WebApi.Contracts;
using Helpers = LanreVex.WebApi.Helpers;
using Impl = LanreVex.WebApiDomain.Managers.Implementations;
using Utils = LanreVex.WebApiLibs.Utils;
using System.IO;
using System.Linq.Expressions;
using Microsoft.Extensions.Hosting;
using LanreVex.WebApiDomain.Managers.Implementations;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Controllers.v2;

[SeltatixAuthorize]
[ApiController]
[Route("api/v2/post")]

public class PostV2Controller:ControllerBase
{
    private readonly Interf.IVHeLookPostCodeManager _vHeLookPostCodeManager;
    private readonly Interf.IPostManager _postManager;
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;

    public PostV2Controller(Interf.IVHeLookPostCodeManager vHeLookPostCodeManager, Interf.IPostManager postManager,
        IMapper mapper, IUnitOfWork unitOfWork)
    {
        _vHeLookPostCodeManager = vHeLookPostCodeManager;
        _postManager = postManager;
        _mapper = mapper;
        _unitOfWork = unitOfWork;
    }
    
    [HttpGet]
    [Route("post-code-lookup")]
    public List<LookupResponse> FindPostCode(string search, string country)
    {
        // The localization claim of the current user is passed to the manager along with search
        // and country, so results depend on the caller.
        var query = _vHeLookPostCodeManager.GetFiltered(search, country, Helpers.UserClaimsHelper.Localization(User));
        return query.Select(x => new LookupResponse
        {
            Key = x.AcPost, Value = x.AcName
        }).ToList();
    }

    /// <summary>
    /// Returns only the codes that GetById cannot find, in the order given; an empty input gives an
    /// empty list.
    /// </summary>
    [HttpPost]
    [Route("post-codes-exists")]
    public IEnumerable<string> FindNonExistingPostCodes(IEnumerable<string> postCodes)
    {
        var list = new List<string>();
        // Each code costs one GetById call, and a duplicated missing code is reported once per
        // occurrence.
        foreach (var postCode in postCodes)
        {
            if (_postManager.GetById(postCode) == null)
            {
                list.Add(postCode);
            }
        }

        return list;
    }
    
    [HttpPost]
    public ActionResult<PaPost> Create(PaPost post)
    {
        try
        {
            
            var created = _postManager.Create(_mapper.Map<Models.THeSetPostCode>(post));
            // A null AcMunicipCode is replaced with an empty string before Save runs, so the
            // response never carries null there.
            created.AcMunicipCode = created.AcMunicipCode != null ? created.AcMunicipCode : string.Empty;
            _unitOfWork.Save();

            return Ok(_mapper.Map<PaPost>(created));
        }
        catch (Exception ex)
        {
            // Failures become a 400 whose body is the exception object itself.
            return BadRequest(ex);
        }
    }
}
