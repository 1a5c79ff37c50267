/*
 * Serves authenticated endpoints for reading and saving named configuration entries through
 * ISettingsComConfigurationManager, plus lookups of POS settings and default values. Entries are
 * matched by name and document type. Saving updates an entry when a match exists and inserts one
 * otherwise, then commits through the shared unit of work. GetPrinterSettings reuses the filter
 * action to find which of three printer entries are set for a device's document type.
 */
using System;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class SettingsController : ControllerBase
    {
        private readonly ISettingsComConfigurationManager _settingsComConfiguration;
        private readonly ITHePosSettingManager _tHePosSettingManager;
        private readonly IVMnDefaultManager _vMnDefaultManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<AuthenticationController> _logger;

        public SettingsController(ISettingsComConfigurationManager settingsComConfiguration, ITHePosSettingManager tHePosSettingManager,
            IMapper mapper, IUnitOfWork unitOfWork, ILogger<AuthenticationController> logger, IVMnDefaultManager vMnDefaultManager)
        {
            _settingsComConfiguration = settingsComConfiguration;
            _tHePosSettingManager = tHePosSettingManager;
            _vMnDefaultManager = vMnDefaultManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
        }

        [HttpGet]
        [Route("settingsByName/{name}")]
        public async Task<IEnumerable<SELTATIXSetting>> GetSettingsByNameAsync(string name)
        {
            // Maps the whole collection the manager finds for the name; no paging or filtering is
            // applied here.
            return _mapper.Map<IEnumerable<SELTATIXSetting>>(await _settingsComConfiguration.FindByNameAsync(name));
        }

        /// <summary>
        /// Runs one lookup per filter, in order, and keeps only the hits, so TotalItems counts
        /// matches rather than filters. For example, three filters with two matches give TotalItems
        /// 2, and all matches come back as a single page.
        /// </summary>
        [HttpPost]
        [Route("Filter")]
        public async Task<PagedResult<SELTATIXSetting>> GetSettingsListAsync([FromBody] List<SettingsFilterModel> filter)
        {
            List<SELTATIXSetting> result = new List<SELTATIXSetting>();

            foreach (SettingsFilterModel item in filter)
            {
                TRwComConfiguration data = await _settingsComConfiguration.FindByNameAndDocTypeAsync(item.Name, item.DocType, item.TextValue);
                if (data != null) result.Add(_mapper.Map<SELTATIXSetting>(data));
            }

            return new PagedResult<SELTATIXSetting>
            {
                Items = result,
                TotalItems = result.Count
            };
        }

        /// <summary>
        /// Looks up an existing entry by name and document type with a null text value, then
        /// updates or inserts it. On success it returns 200 with the request body; on an exception
        /// it logs the error and returns 400 with no message.
        /// </summary>
        [HttpPost("")]
        public async Task<IActionResult> SaveSettingAsync(SELTATIXSetting setting)
        {
            // The lookup runs before the try block, so an exception thrown here is neither logged
            // nor turned into a 400.
            var checkConfig = await _settingsComConfiguration.FindByNameAndDocTypeAsync(setting.Name, setting.DocType, null);

            try
            {
                if (checkConfig != null)
                {
                    // There is existing setting - then we do update
                    _settingsComConfiguration.UpdateAsync(_mapper.Map(setting, checkConfig));
                }
                else
                {
                    // There is no setting already -> add
                    await _settingsComConfiguration.AddAsync(_mapper.Map<TRwComConfiguration>(setting));
                }

                _unitOfWork.Save();

                return Ok(setting);
            }
            catch (Exception e)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "Move.Get",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(setting),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),

                });
            }

            return BadRequest();
        }

        /// <summary>
        /// Processes the list in order, and a single Save after the loop commits every update and
        /// add together. Any exception is swallowed without a log entry and the call returns 400.
        /// </summary>
        [HttpPost("List")]
        public async Task<IActionResult> SaveSettingListAsync([FromBody] List<SELTATIXSetting> settings)
        {
            try
            {
                foreach (var setting in settings)
                {
                    var checkConfig = await _settingsComConfiguration.FindByNameAndDocTypeAsync(setting.Name, setting.DocType, null);

                    if (checkConfig != null)
                    {
                        // There is existing setting - then we do update
                        _settingsComConfiguration.UpdateAsync(_mapper.Map(setting, checkConfig));
                    }
                    else
                    {
                        // There is no setting already -> add
                        await _settingsComConfiguration.AddAsync(_mapper.Map<TRwComConfiguration>(setting));
                    }
                }
                _unitOfWork.Save();

                return Ok(settings);
            }
            catch
            {

            }

            return BadRequest();
        }

        /// <summary>
        /// Deletes by name only and returns 200 once the delete and save finish. Exceptions are not
        /// caught here.
        /// </summary>
        [HttpDelete("{name}")]
        public async Task<IActionResult> DeleteSettingByNameAsync([FromRoute] string name)
        {

            await _settingsComConfiguration.DeleteAsync(name);
            _unitOfWork.Save();

            return Ok();
        }

        /// <summary>
        /// With no device the result is an empty list. Each of the three printer names is returned
        /// only if a lookup with the device's AcDocType and text value "Y" finds it; for example,
        /// if only printer_80 matches, the result is a list holding just "printer_80".
        /// </summary>
        [HttpGet]
        [Route("GetPrinterSettings")]
        public async Task<List<string>> GetPrinterSettings([FromQuery] CashRegisterDevice device)
        {
            List<string> res = new List<string>();

            if (device != null)
            {
                List<SettingsFilterModel> filter = new List<SettingsFilterModel>()
                {
                    new SettingsFilterModel () { Name = "printer_A4", DocType = device.AcDocType, TextValue = "Y" },
                    new SettingsFilterModel () { Name = "printer_80", DocType = device.AcDocType, TextValue = "Y" },
                    new SettingsFilterModel () { Name = "printer_58", DocType = device.AcDocType, TextValue = "Y" }
                };

                // Calls the filter action as an ordinary method, so no second HTTP request is
                // made.
                var res2 = await GetSettingsListAsync(filter);

                res = res2.Items.Select(item => item.Name).ToList();
            }

            return res;
        }

        /// <summary>
        /// Method return IdentNo or null.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("GetIdentNo")]
        public string GetIdentNo([FromQuery]GetIdentNo request)
        {
            try
            {
                // Any exception is logged and the action falls through to return null. A failure
                // therefore looks the same to the caller as the manager returning null.
                string result = _settingsComConfiguration.GetIdentNo(request);
                return result;
            }
            catch(Exception e)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "Settings.GetIdentNo",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = e.Message,
                    Request = JsonConvert.SerializeObject(request),
                    Status = (int)LogStatusType.Error,
                    UserName = UserClaimsHelper.Username(User),

                });
            }

            return null;
        }


        [HttpGet]
        [Route("GetPosSettings/{docType}/{setting}")]
        public ActionResult<PosSetting> GetPosSettings(string docType, string setting)
        {
            // AsNoTracking keeps this read-only query out of the change tracker. ProjectTo builds
            // the PosSetting shape inside the query, so the DocType and Setting filter applies to
            // the projection. A pair with no match gives null.
            return _tHePosSettingManager.Get().AsNoTracking().ProjectTo<PosSetting>(_mapper.ConfigurationProvider)
                .FirstOrDefault(x => x.DocType == docType && x.Setting == setting);
        }

        [HttpGet]
        [Route("GetDefaults")]
        public ActionResult<Defaults> GetDefaults()
        {
            // The manager's Get result is mapped as a whole into Defaults, with no filtering here.
            return _mapper.Map<Defaults>(_vMnDefaultManager.Get());
        }

    }
}
