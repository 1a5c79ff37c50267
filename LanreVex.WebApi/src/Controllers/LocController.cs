using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SELTATIX.Exports;

namespace LanreVex.WebApi.Controllers;

[Route("api/v1/loc")]
public class LocController : PantheonController
{
    /// <summary>
    /// Returns a test translation text.
    /// </summary>
    /// <response code="200">Request processed successfully.</response>
    /// <response code="500">Request not processed due an unexpected error.</response>
    /// <returns>Test translation text</returns>
    [AllowAnonymous]
    [HttpGet("about")]
    public IActionResult GetTestTranslation()
    {
        // The text comes straight from TextExport with no request input involved.
        return Ok(TextExport.TestTranslation());
    }
}
