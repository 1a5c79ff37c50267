/*
 * Exposes create, read, update and delete endpoints for THeMoveTipFiscalisation rows tied to a
 * move by its qid. Reads return mapped lists or 404 on null, writes map the contract to the entity
 * and commit through the unit of work, and write errors return 400 with the exception message.
 * Remove differs: it always answers with a DeleteResponse holding either the result or the error
 * text, never an error status.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
  [Authorize]
  [ApiController]
  [Route("api/[controller]")]
  public class MoveTipFiscalizationController : ControllerBase
  {
    private readonly AppSettings     _appSettings;
    private readonly ITHeMoveTipFiscalisationManager _tHeMoveTipFiscalisationManager;
    private readonly IMapper         _mapper;
    private readonly IUnitOfWork     _unitOfWork;
    private readonly ILogger         <AuthenticationController> _logger;

    public MoveTipFiscalizationController(IOptions<AppSettings> appSettings, 
                      ITHeMoveTipFiscalisationManager tHeMoveTipFiscalisationManager,
                      IMapper mapper,
                      IUnitOfWork unitOfWork,
                      ILogger<AuthenticationController> logger)
    {
        _appSettings                  = appSettings.Value;
        _tHeMoveTipFiscalisationManager = tHeMoveTipFiscalisationManager;
        _mapper                       = mapper;
        _unitOfWork                   = unitOfWork;
        _logger                       = logger;
    }

    [HttpGet]
    [Route("GetByMoveQid/{moveQid}")]
    public ActionResult<List<MoveTipFiscalization>>GetByMoveQid(int moveQid)
    {
      // Only a null result gives 404; an empty list is mapped and returned as an empty array with
      // 200.
      var moveTips = _tHeMoveTipFiscalisationManager.GetByMoveQid(moveQid);
      if (moveTips == null)
        return NotFound();
      return _mapper.Map<List<MoveTipFiscalization>>(moveTips);
    }

    [HttpPost]
    [Route("Create")]
    public ActionResult<int> Create(MoveTipFiscalization move)
    {
       try
       {
          var newMove = _tHeMoveTipFiscalisationManager.Create(_mapper.Map<THeMoveTipFiscalisation>(move));
          _unitOfWork.Save();
          // The caller gets only the new row's AnQid, read after Save.
          return newMove.AnQid;
       }
       catch (Exception e)
       {
          return BadRequest(e.Message);
       }
    }

    [HttpPost]
    [Route("Update")]
    public ActionResult<MoveTipFiscalization> Update(MoveTipFiscalization move)
    {
       try
       {
				 // Only value, percent and pay method are copied onto the stored row, with a null
				 // pay method stored as an empty string; if GetByQid returns null, the first
				 // assignment throws and the catch turns it into a 400.
				 var updated = _tHeMoveTipFiscalisationManager.GetByQid(move.AnQid);
				 updated.AnValue      = move.Value;
				 updated.AnPercent    = move.Percent;
				 updated.AcPayMethod  = move.PayMethod ?? string.Empty;
				 updated              = _tHeMoveTipFiscalisationManager.Update(updated, User.Id());
          _unitOfWork.Save();
          return _mapper.Map<MoveTipFiscalization>(updated);
       }
       catch (Exception e)
       {
          return BadRequest(e.Message);
       }
    }
  
    [HttpGet]
    [Route("Remove/{qId}")]
    public ActionResult<DeleteResponse> Remove(int qId)
    {
      DeleteResponse toReturn = new DeleteResponse();
      try
      {
        // Delete's boolean goes straight into IsDeleted, and because the catch does not rethrow, a
        // failure still yields 200 with IsDeleted false.
        var test = _tHeMoveTipFiscalisationManager.Delete(qId);
        toReturn.IsDeleted = test;
      }
      catch (Exception e)
      {
        _logger.LogError(new LogModelOut
        {
          Action    = "Remove",
          Domain    = User.Domain(),
          LogLevel  = 4,
          UserName  = User.Username(),
          Message   = e.Message,
          Request   = qId.ToString(),
          Area      = 1,
          Status    = 0
        });
        // The inner exception's message is preferred, falling back to the outer message when there
        // is no inner exception.
        toReturn.Error = e.InnerException?.Message ?? e.Message;
        toReturn.IsDeleted = false;
      }
      return toReturn;
    }
  }
}
