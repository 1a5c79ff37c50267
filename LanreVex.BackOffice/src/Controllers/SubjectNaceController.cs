/*
 * Returns subject NACE values from the Pantheon API as a JSON dropdown list, behind the SIFPART
 * role attribute. The subjects are fetched with the current user's Pantheon Web API token, and
 * AutoMapper converts them into DropdownModel items.
 */
using AutoMapper;
using Newtonsoft.Json;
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
    public class SubjectNaceController : Controller
    {
        private readonly IPantheonApiSubjectNaceClient _pantheonApiSubjectNaceClient;
        public SubjectNaceController(IPantheonApiSubjectNaceClient pantheonApiSubjectNaceClient)
        {
            _pantheonApiSubjectNaceClient = pantheonApiSubjectNaceClient;
        }

        [HttpGet]
        public async Task<JsonResult> Get()
        {

            // AllowGet is required here because MVC refuses JSON results for GET requests by
            // default, and this action only answers GET.
            List<DropdownModel> model = Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectNaceClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken));
            return Json(model, JsonRequestBehavior.AllowGet);
        }

    }
}
