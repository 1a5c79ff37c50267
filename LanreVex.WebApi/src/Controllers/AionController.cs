/*
 * Returns a string produced by the Aion manager from values it gathers itself. These are the first
 * system-parameter row's build and serial numbers, the code of the company linked from the first
 * parameter row, the current local time, and the caller's username, subject and domain claims.
 * Only the manager's result reaches the client.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers
{
    [Authorize()]
    [Route("api/v1/aion")]
    public class AionController : ControllerBase
    {
        private readonly IAionManager _aionManager;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ITPaSysParamManager _tPaSysParamManager;

        public AionController(
            IAionManager aionManager,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ITPaSysParamManager tPaSysParamManager)
        {
            _aionManager = aionManager;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _tPaSysParamManager = tPaSysParamManager;
        }

        [HttpGet("get-enc-parameter")]
        public async Task<string> GetEncParameter()
        {
            // Projects only the three needed columns and takes the first row, so only one system
            // row is ever read.
            var sysData = _tPaSysParamSysManager.Get().Select(p => new
            {
                p.AnBuildNo,
                p.AnOldBuildNo,
                p.AcSerialNo
            }).FirstOrDefault();

            var sysParamData = _tPaSysParamManager
                .Get()
                .Include(p => p.AcOurCompanyNavigation)
                .FirstOrDefault()
                .AcOurCompanyNavigation;

            // Stays empty when the parameter row has no linked company, so the manager gets ""
            // instead of null.
            string ico = "";
            if (sysParamData != null)
            {
                ico = sysParamData.AcCode;
            }

            // The timestamp is local server time formatted as yyyyMMddHHmm, so two calls within
            // the same minute pass the same value.
            var result = _aionManager
                .GetEncParameter(
                    DateTime.Now.ToString("yyyyMMddHHmm"),
                    sysData.AcSerialNo,
                    sysData.AnBuildNo,
                    sysData.AnOldBuildNo,
                    UserClaimsHelper.Username(User),
                    ico,
                    UserClaimsHelper.AcSubject(User),
                    UserClaimsHelper.Domain(User));

            return result;
        }
    }
}
