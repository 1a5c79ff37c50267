/*
 * Returns one help-context header together with its item list over GET, for authorized callers
 * only. The header is looked up first and, only when it exists, the items are read with the same
 * help-context number and attached to it. Both queries project entity fields straight into the
 * response models.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/v1/iris")]
public class IrisController : ControllerBase
{
    private readonly ITPaSysIrisManager _tpaSysIrisManager;
    private readonly ITPaSysIrisItemManager _tpaSysIrisItemManager;
    private readonly IMapper _mapper;

    public IrisController(
        ITPaSysIrisManager tpaSysIrisManager,
        ITPaSysIrisItemManager tpaSysIrisItemManager,
        IMapper mapper)
    {
        _tpaSysIrisManager = tpaSysIrisManager;
        _tpaSysIrisItemManager = tpaSysIrisItemManager;
        _mapper = mapper;
    }

    [HttpGet]
    public IrisModel? Get(int irisId)
    {
        // Matches on AnHelpContext, not on the record's AnQid, so irisId is a help-context number;
        // when several headers share it, FirstOrDefault keeps the first.
        var iris = _tpaSysIrisManager
            .Get()
            .Where(x => x.AnHelpContext == irisId)
            .Select(x => new IrisModel
            {
                Qid = x.AnQid,
                HelpContext = x.AnHelpContext,
                Caption = x.AcCaption,
                Description = x.AcDescr
            })
            .FirstOrDefault();

        // With no header, the items query never runs.
        if (iris is null)
        {
            return null;
        }

        // Items are selected by the same help-context number, not by the header's Qid.
        iris.Items = _tpaSysIrisItemManager
            .Get()
            .Where(x => x.AnHelpContext == irisId)
            .Select(x => new IrisItemModel
            {
                Qid = x.AnQid,
                AnNo = x.AnNo,
                Caption = x.AcCaption,
                Description = x.AcDescr
            })
            .ToList();

        return iris;
    }
}
