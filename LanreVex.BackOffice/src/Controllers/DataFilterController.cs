/*
 * Returns the filter criteria for a given type as JSON to signed-in users.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class DataFilterController : Controller
    {
        public JsonResult FiltersList(string type)
        {
            List<FilterCriteria> list = DataFilterHelper.GetCriteria(type);

            // DenyGet makes MVC reject GET requests here, so callers must use POST.
            return Json(list, JsonRequestBehavior.DenyGet);
        }
    }
}
