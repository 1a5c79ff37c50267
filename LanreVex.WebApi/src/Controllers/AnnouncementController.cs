/*
 * Returns the latest announcements for the caller's domain and, as a side effect of reading them,
 * stamps every still-unread one with the current time and the caller's user id, then saves through
 * the unit of work.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers;

[Route("api/[controller]")]
[ApiController]
public class AnnouncementController : ControllerBase
{
    private readonly IMapper _mapper;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IAnnouncementManager _announcementManager;

    public AnnouncementController(IMapper mapper, IUnitOfWork unitOfWork, IAnnouncementManager announcementManager)
    {
        _mapper = mapper;
        _unitOfWork = unitOfWork;
        _announcementManager = announcementManager;
    }

    /// <summary>
    /// Dohvat liste obavijesti
    /// </summary>
    [HttpGet(), Route("{take}")]
    public ActionResult<List<PaAnnouncement>> Get()
    {
        var data = _announcementManager.GetLastAnnouncements(UserClaimsHelper.Domain(User));
        // Mapping happens before the loop, so the response is built before any read stamps are
        // set.
        var retVal = _mapper.Map<List<PaAnnouncement>>(data);
        foreach (var rowData in data)
        {
            // Rows already read keep their original read date and reader.
            if (!rowData.AdReadDate.HasValue)
            {
                rowData.AdReadDate = DateTime.Now;
                rowData.AnReadByUserId = UserClaimsHelper.Id(User);
            }
        }
        _unitOfWork.Save();
        return retVal;
    }
}
