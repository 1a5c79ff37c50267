/*
 * Serves HTTP endpoints that list, edit, add and delete MoveItemPrSt rows of a move identified by
 * AcKey and AnNo. Each write first calls MoveRefreshLinkCompGds with the child ident, quantity,
 * current user id and a one-letter code that differs per action, then changes the row and commits
 * once through the shared unit of work. Results are AutoMapper projections of the domain entities,
 * and a failed write is logged with the serialized request and returned as a 400 carrying the
 * exception message.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
  /// <summary>
  /// All actions need an authenticated caller and are reached by POST under api/MovePrSt.
  /// </summary>
  [Authorize]
  [ApiController]
  [Route("api/[controller]")]
  public class MovePrStController : ControllerBase
  {
    private readonly AppSettings     _appSettings;
    private readonly ITHeMoveItemPrStManager _tHeMoveItemPrStManager;
    private readonly ITheMoveItemManager     _theMoveItemManager;
    private readonly ITPaSysParamManager _tPaSysParamManager;
    private readonly IMapper             _mapper;
    private readonly IUnitOfWork         _unitOfWork;
    private readonly ILogger<AuthenticationController> _logger;

    public MovePrStController(IOptions<AppSettings> appSettings, 
                              ITHeMoveItemPrStManager tHeMoveItemPrStManager,
                              ITheMoveItemManager theMoveItemManager,
                              ITPaSysParamManager tPaSysParamManager,
                              IMapper mapper,
                              IUnitOfWork unitOfWork,
                              ILogger<AuthenticationController> logger)
    {
        _appSettings              = appSettings.Value;
        _tHeMoveItemPrStManager   = tHeMoveItemPrStManager;
        _theMoveItemManager       = theMoveItemManager;
        _tPaSysParamManager       = tPaSysParamManager;
        _mapper                   = mapper;
        _logger                   = logger;
        _unitOfWork               = unitOfWork;
    }

    [HttpPost]
    [Route("Get")]
    public ActionResult<List<MoveItemPrSt>> Get (GetByAcKeyIdentAndAnNo data)
    {
      // The lookup values arrive in the POST body, not the URL, and every matching row is returned
      // as a list.
      return _mapper.Map<List<MoveItemPrSt>>(_tHeMoveItemPrStManager.Get(data.AcKey, data.AnNo, data.Ident));
    }

    [HttpPost]
    [Route("Update")]
    public ActionResult<MoveItemPrSt> Update(UpdateMoveItemPrSt data)
    {
      try
      {
        // The refresh runs before the row is read, with the new IdentChild and Qty from the
        // request; if it throws, the edits and Save below are skipped.
        StatusResponse statusResponse = _tHeMoveItemPrStManager.MoveRefreshLinkCompGds(data.AcKey, data.AnNo, data.IdentChild, data.Qty, User.Id(), "F");
        
        // The row is found by SubNo and edited in place with no manager update call, so the change
        // depends on the Save that follows; a null result throws on the first assignment and ends
        // in the 400 branch.
        var move = _tHeMoveItemPrStManager.Get(data.AcKey, data.AnNo, data.SubNo);
        move.AcIdentChild          = data.IdentChild;
        move.AcName                = data.Name;
        move.AnQty                 = data.Qty;
        move.AcUm                  = data.Um;
        _unitOfWork.Save();
        return _mapper.Map<MoveItemPrSt>(move);
      } catch (Exception e)
      {
        // The whole request body is serialized into the log entry so the failing input can be seen
        // later.
        _logger.LogError(new LogModelOut
        {
          Action    = "Update",
          Domain    = User.Domain(),
          LogLevel  = 4,
          UserName  = User.Username(),
          Message   = e.Message,
          Request   = JsonConvert.SerializeObject(data),
          Area      = 1,
          Status    = 0
        });
        return BadRequest(e.Message);
      }
    }

    [HttpPost]
    [Route("Create")]
    public ActionResult<MoveItemPrSt> Create(UpdateMoveItemPrSt data)
    {
      try
      {
        var item = _theMoveItemManager.GetById(data.AcKey, data.AnNo);
        // Without a matching parent move item the action stops before the refresh or any insert,
        // and the null result gives a response with no body.
        if(item == null)
        {
          return null;
        }
        StatusResponse statusResponse = _tHeMoveItemPrStManager.MoveRefreshLinkCompGds(data.AcKey, data.AnNo, data.IdentChild, data.Qty, User.Id(), "T");
        // The new row links to its parent through the parent's AnQid, so this must be set before
        // data is mapped to THeMoveItemPrSt.
        data.MoveItemQid = item.AnQid;
        var move = _tHeMoveItemPrStManager.Create(_mapper.Map<THeMoveItemPrSt>(data));
        _unitOfWork.Save();
        return _mapper.Map<MoveItemPrSt>(move);
      } catch (Exception e)
      {
        _logger.LogError(new LogModelOut
        {
          Action    = "Create",
          Domain    = User.Domain(),
          LogLevel  = 4,
          UserName  = User.Username(),
          Message   = e.Message,
          Request   = JsonConvert.SerializeObject(data),
          Area      = 1,
          Status    = 0
        });
        return BadRequest(e.Message);
      }
    }

    [HttpPost]
    [Route("Remove")]
    public ActionResult<bool> Remove(UpdateMoveItemPrSt data)
    {
      try
      {
        StatusResponse statusResponse = _tHeMoveItemPrStManager.MoveRefreshLinkCompGds(data.AcKey, data.AnNo, data.IdentChild, data.Qty, User.Id(), "D");
        // The refresh before the delete uses the request's IdentChild and Qty, so those must be
        // filled alongside SubNo; the delete's boolean becomes the response.
        bool deleted = _tHeMoveItemPrStManager.Delete(data.AcKey, data.AnNo, data.SubNo);
        _unitOfWork.Save();
        return deleted;
      } catch (Exception e)
      {
        _logger.LogError(new LogModelOut
        {
          Action    = "Remove",
          Domain    = User.Domain(),
          LogLevel  = 4,
          UserName  = User.Username(),
          Message   = e.Message,
          Request   = JsonConvert.SerializeObject(data),
          Area      = 1,
          Status    = 0
        });
        return BadRequest(e.Message);
      }
    }
  }
}
