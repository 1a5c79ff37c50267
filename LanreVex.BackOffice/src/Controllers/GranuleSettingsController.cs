/*
 * Returns the values of a granule setting as JSON lookup items, filtered by an optional search
 * term.
 */
namespace LanreVex.BackOffice.Controllers;

using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Services.Interfaces;

[Authorize]
public class GranuleSettingsController : Controller
{
    private readonly IGranuleSettingsService _granuleSettingsService;

    public GranuleSettingsController(
        IGranuleSettingsService granuleSettingsService)
    {
        _granuleSettingsService = granuleSettingsService;
    }

    [HttpGet]
    public async Task<JsonResult> FindSettingValue(int qid, string searchTerm = "")
    {
        var values = await _granuleSettingsService.FindSettingValue(qid, searchTerm);

        // Each value becomes an id and text pair, where id is the raw DocType. For example,
        // DocTypeView "X1" and Name "Order" give the text "X1 | Order".
        return Json(values.Select(x => new { id = x.DocType, text = x.DocTypeView + " | " + x.Name }), JsonRequestBehavior.AllowGet);
    }
}
