/*
 * Serves country data as JSON for client-side use, forwarding each request to the injected
 * Pantheon country client with the current user's Pantheon Web API token. Get turns the client's
 * country list into dropdown entries; IsEUISOCode passes a code through and returns the client's
 * answer unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Models;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
  [Attributes.RedirectTabAuthorize(Roles = "SIFPART")]
  [Helpers.SiteHelp(HelpId = "1007485")]
  public class CountryController : Controller
  {
    private readonly IPantheonApiCountryClient _pantheonApiCountryClient;

    public CountryController(IPantheonApiCountryClient pantheonApiCountryClient)
    {
      _pantheonApiCountryClient = pantheonApiCountryClient;
    }

    [HttpGet]
    public async Task<JsonResult> Get()
    {
      // AutoMapper converts the client's result into a list of DropdownModel, so a mapping for
      // that type pair must already be configured.
      var result = Mapper.Map<List<DropdownModel>>(await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken));

      return Json(result, JsonRequestBehavior.AllowGet);
    }

    [HttpGet]
    public async Task<JsonResult> IsEUISOCode(string vatCode)
    {
      var result = await _pantheonApiCountryClient.IsEUISOCodeAsync(CurrentUser.PantheonWebApiToken, vatCode);

      return Json(result, JsonRequestBehavior.AllowGet);
    }
  }
}
