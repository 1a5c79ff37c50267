/*
 * Returns subject CIS values from the Pantheon API as a JSON dropdown list, behind the SIFPART
 * role attribute. The client call uses the current user's Pantheon Web API token, and AutoMapper
 * converts the result into DropdownModel items.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1007485")]
    [RedirectTabAuthorize(Roles = "SIFPART")]
    public class SubjectCisController : Controller
    {
        private readonly IPantheonApiSubjectCisClient _pantheonApiSubjectCisClient;
        public SubjectCisController(IPantheonApiSubjectCisClient pantheonApiSubjectCisClient)
        {
            _pantheonApiSubjectCisClient = pantheonApiSubjectCisClient;
        }

        [HttpGet]
        public async Task<JsonResult> Get()
        {

            // AllowGet is needed because this is a GET action and MVC refuses JSON for GET
            // requests by default.
            List<DropdownModel> model = Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectCisClient.GetAsync(CurrentUser.PantheonWebApiToken));
            return Json(model, JsonRequestBehavior.AllowGet);
        }

    }
}
