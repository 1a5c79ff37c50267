/*
 * Builds the web app manifest as JSON. A config is chosen from the user's active granules, or from
 * the license type when that yields none, and WebappManifestHelper turns it into a manifest. isSpa
 * is passed through to whichever config lookup runs.
 */
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    public class WebappController : SeltatixController
    {
        public WebappController(IAuthInfo authInfo)
            : base(authInfo)
        {
        }

        [HttpGet]
        public JsonResult Manifest(bool isSpa = false)
        {
            // Anonymous users get the manifest for the SELTATIX license type, since no granules or
            // license can be read without a signed-in user.
            if (!HttpContext.User.Identity.IsAuthenticated)
            {
                return Json(
                    WebappManifestHelper.ToManifest(WebappManifestLicensesHelper.GetManifestConfig(LicenseTypes.LicenseType.SELTATIX, isSpa)),
                    JsonRequestBehavior.AllowGet
                );
            }

            // Granules are read through the injected auth info for the signed-in user.
            var grants = GranulesHelper.GetAllActiveGranules(_authInfo);
            var config = WebappManifestGranulesHelper.GetManifestConfig(grants, isSpa);
            // When the granule lookup gives no config, the current user's license type decides
            // instead.
            if (config == null)
            {
                config = WebappManifestLicensesHelper.GetManifestConfig(CurrentUser.LicenseType(), isSpa);
            }

            return Json(WebappManifestHelper.ToManifest(config), JsonRequestBehavior.AllowGet);
        }
    }
}
