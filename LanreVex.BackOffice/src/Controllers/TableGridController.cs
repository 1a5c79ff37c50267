/*
 * Relays a table grid's data to ITableGridService on save and fetches it back by table name,
 * returning both results as JSON.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts.Tables;

namespace LanreVex.BackOffice.Controllers
{
    public class TableGridController : Controller
    {
        private readonly ITableGridService _tableGridService;

        public TableGridController(ITableGridService tableGridService)
        {
            _tableGridService = tableGridService;
        }

        [HttpPost]
        public async Task<JsonResult> SaveTableGrid(TableData tableData)
        {
            var response = await _tableGridService.SaveTable(tableData);

            return Json(response);
        }

        [HttpGet]
        public async Task<JsonResult> GetTableGrid(string tableName)
        {
            var tableData = await _tableGridService.GetTable(tableName);

            // A missing table yields an empty JSON object instead of null, so the client always
            // receives an object to read.
            return tableData == null
                ? Json(new { }, JsonRequestBehavior.AllowGet)
                : Json(tableData, JsonRequestBehavior.AllowGet);
        }
    }
}
