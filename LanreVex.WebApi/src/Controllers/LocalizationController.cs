/*
 * Serves translation data for one language code over an authorized GET, after checking the code
 * against a fixed whitelist. If the localization service throws, the error is logged with the
 * caller's domain and username from claims and answered with a bare 500.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class LocalizationController : ControllerBase
    {
        /// <summary>
        /// This text has to stay in step with the list below, since it is what callers see when
        /// their code is rejected.
        /// </summary>
        private const string InvalidLocalizationMessage = "Invalid localization. Possible options: AL, AT, BA, BG, CG, DE, EN, HR, IT, KO, MK, RO, RS, RU, SI, UA.";
        private static readonly IList<string> localizations = new List<string>()
        {
             "AL", "AT", "BA", "BG", "CG", "DE", "EN", "HR", "IT", "KO", "MK", "RO", "RS", "RU", "SI", "UA"
        }.AsReadOnly();

        private readonly ILocalizationService _localizationService;
        private readonly ILogger<AuthenticationController> _logger;

        public LocalizationController(ILocalizationService localizationService, ILogger<AuthenticationController> logger)
        {
            _localizationService = localizationService;

            _logger = logger;
        }

        [HttpGet("GetByLocalization")]
        public ActionResult GetByLocalization(string localization)
        {
            // List<string>.Contains compares ordinally, so the check is case-sensitive: "EN"
            // passes, while "en" or a missing value gets 400.
            if (!localizations.Contains(localization))
            {
                return BadRequest(InvalidLocalizationMessage);
            }

            try
            {
                var data = _localizationService.GetTranslationsJson(localization);
                return Ok(data);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the 500 response carries no detail.
                LogError("Localization.GetTranslations", ex.Message);
                return StatusCode(500);
            }
        }

        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)AreaType.WebApi,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message,
                Status = (int)LogStatusType.Failed,
                UserName = UserClaimsHelper.Username(User),
            });
        }
    }
}
