/*
 * Builds an encoded parameter string for the signed-in user from the build and serial numbers in
 * the first system-parameter row, the company code linked to the first general parameter row, the
 * current local time and the user's name, subject and domain claims, then passes them to the Aion
 * manager, which does the encoding.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[Route("api/v1/aion")]
public class AionController : ControllerBase
{
    private readonly IAionManager _aionManager;
    private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
    private readonly ITPaSysParamManager _tPaSysParamManager;

    public AionController(IAionManager aionManager, ITPaSysParamSysManager tPaSysParamSysManager, ITPaSysParamManager tPaSysParamManager)
    {
        _aionManager = aionManager;
        _tPaSysParamSysManager = tPaSysParamSysManager;
        _tPaSysParamManager = tPaSysParamManager;
    }

    [HttpGet]
    [Route("get-enc-parameter")]
    public async Task<string> GetEncParameter()
    {
        var paSysParamSys = _tPaSysParamSysManager.Get().Select(p => new { BuildNumber = p.AnBuildNo, PreviousBuildNumber = p.AnOldBuildNo, SerialNumber = p.AcSerialNo }).FirstOrDefault();
        // Include eagerly loads the company navigation so AcOurCompanyNavigation is filled on the
        // first row; when that row has no linked company, ourCompany stays an empty string.
        var tPaSysParam = _tPaSysParamManager.Get().Include(p => p.AcOurCompanyNavigation).FirstOrDefault().AcOurCompanyNavigation;
        var ourCompany = "";
        if (tPaSysParam != null)
        {
            ourCompany = tPaSysParam.AcCode;
        }

        // The timestamp is local server time as a 12-digit year, month, day, hour and minute
        // string, with no seconds or time zone.
        return _aionManager.GetEncParameter(DateTime.Now.ToString("yyyyMMddHHmm"), paSysParamSys.SerialNumber, paSysParamSys.BuildNumber, paSysParamSys.PreviousBuildNumber, UserClaimsHelper.Username(User), ourCompany, UserClaimsHelper.AcSubject(User), UserClaimsHelper.Domain(User));
    }
}
