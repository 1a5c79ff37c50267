#region

using System;
using System.Threading.Tasks;
using System.Web.Mvc;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

#endregion

namespace LanreVex.BackOffice.Controllers
{
#pragma warning disable CS0618 // Type or member is obsolete
    /// <summary>
    /// Requires an authenticated user but applies no role check.
    /// </summary>
    [Authorize]
    [Obsolete("Do not use, this is out of form, style & this world")]
    public class GlobalHelperController : Controller
    {
        private readonly IPantheonApiHelper _pantheonApiHelper;

        public GlobalHelperController(IPantheonApiHelper pantheonApiHelper)
        {
            _pantheonApiHelper = pantheonApiHelper;
        }

        [HttpGet]
        public async Task<string> GetDropDownValues(string apiPath, string searchTerm = "", string filterBy = "", bool isMobile = false)
        {
            // The result is read as a plain object and written straight back out, so its shape is
            // passed through unchanged.
            var result = await _pantheonApiHelper.GetAsync<object>(CurrentUser.PantheonWebApiToken, apiPath, new
            {
                SearchTerm = searchTerm,
                FilterBy = filterBy,
                IsMobile = isMobile
            });

            return JsonConvert.SerializeObject(result);
        }

        [HttpGet]
        public async Task<string> GetSingleValue(string apiPath, string searchTerm = "", string filterBy = "")
        {
            // Only FilterBy goes into the query object sent with the path.
            var result = await _pantheonApiHelper.GetAsync<object>(CurrentUser.PantheonWebApiToken, apiPath, new
            {
                FilterBy = filterBy
            });

            return JsonConvert.SerializeObject(result);
        }
    }
#pragma warning restore CS0618
}
