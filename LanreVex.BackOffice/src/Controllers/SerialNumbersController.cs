/*
 * Exposes serial-number operations to browser scripts as JSON endpoints. Every action reads the
 * signed-in user's Pantheon web API token and passes it, with the request values, to the injected
 * serial-number client. It awaits the result and serializes it. Five of the read actions first map
 * the client's entities to view or grid models with the static AutoMapper Mapper. The only state
 * is the client held since construction, so the actions do not depend on one another's call order.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Mvc;
using System.Net.Http.Headers;
using LanreVex.BackOffice.Models;
using AutoMapper;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action here requires an authenticated request, so anonymous calls never reach the
    /// client.
    /// </summary>
    [Authorize]
    public class SerialNumbersController : Controller
    {
        /// <summary>
        /// Set once in the constructor and shared by every action; all remote calls go through it.
        /// </summary>
        private readonly IPantheonApiSerialNoClient _pantheonApiSerialNoClient;

        public SerialNumbersController(IPantheonApiSerialNoClient pantheonApiSerialNoClient)
        {
            _pantheonApiSerialNoClient = pantheonApiSerialNoClient;
        }

        [HttpGet]
        public async Task<JsonResult> GetByAcKeyAndAnNo(string acKey, int anNo)
        {
            // The call is started here and awaited inside the mapping on the next line, so the
            // mapper only sees the finished list of entities.
            var data = _pantheonApiSerialNoClient.GetByAcKeyAndIdent(CurrentUser.PantheonWebApiToken, acKey, anNo);
            var serialNo = Mapper.Map<List<OrderItemSerialNoViewModel>>(await data);
            // AllowGet is required because this action answers GET; with MVC's default DenyGet,
            // returning JSON to a GET request throws instead of sending the data.
            return Json(serialNo, JsonRequestBehavior.AllowGet); ;

        }

        [HttpPost]
        public async Task<JsonResult> GetByAcKey(string id)
        {
            // The id value is forwarded as the key, and the returned moved serial numbers are
            // mapped to cancel-grid rows.
            var dataEntity = _pantheonApiSerialNoClient.GetMoveSerialNumbersByAcKey(CurrentUser.PantheonWebApiToken, id);
            var data = Mapper.Map<List<SerialNumberCancelGridModel>>(await dataEntity);
            // Json without a behaviour argument defaults to DenyGet, which matches the POST-only
            // attribute on this and the following actions.
            return Json(data);
        }

        [HttpPost]
        public async Task<JsonResult> CreateSerialNo(LanreVex.WebApi.Contracts.OrderItemSerialNo data)
        {
            // The posted contract object is model-bound from the request and sent as-is, and the
            // client's result is returned unmapped.
            var resut = await _pantheonApiSerialNoClient.CreateAsync(CurrentUser.PantheonWebApiToken, data);

            return Json(resut);

        }

        [HttpPost]
        public async Task<JsonResult> MoveUpdateSerialNo(LanreVex.WebApi.Contracts.MoveUpdateSerialNo data)
        {
            var resut = await _pantheonApiSerialNoClient.MoveUpdateSerialNo(CurrentUser.PantheonWebApiToken, data);

            return Json(resut);

        }

        [HttpPost]
        public async Task<JsonResult> SerialNoUpd(LanreVex.WebApi.Contracts.MoveUpdateSerialNo data)
        {
            var resut = await _pantheonApiSerialNoClient.SerialNoUpd(CurrentUser.PantheonWebApiToken, data);
            return Json(resut);

        }
   
        [HttpPost]
        public async Task<JsonResult> MoveSerialNoAddSales(LanreVex.WebApi.Contracts.MoveSerialNoAddSales data)
        {
            var resut = await _pantheonApiSerialNoClient.MoveSerialNoAddSales(CurrentUser.PantheonWebApiToken, data);

            return Json(resut);

        }

        [HttpPost]
        public async Task<JsonResult> DeleteByAcKeyAndSerialNo(LanreVex.WebApi.Contracts.MoveUpdateSerialNo data)
        {
            var resut = await _pantheonApiSerialNoClient.DeleteByAcKeyAndSerialNo(CurrentUser.PantheonWebApiToken, data);

            return Json(resut);

        }

        [HttpPost]
        public async Task<JsonResult> DeleteAllByAcKey(LanreVex.WebApi.Contracts.MoveUpdateSerialNo data)
        {
            // Although named for the key, this forwards to the client's DeleteAllForPosition,
            // passing the same MoveUpdateSerialNo contract that the single-serial deletes use.
            var resut = await _pantheonApiSerialNoClient.DeleteAllForPosition(CurrentUser.PantheonWebApiToken, data);

            return Json(resut);

        }

        [HttpPost]
        public async Task<JsonResult> DeleteIssuedByAcKeyAndSerialNo(LanreVex.WebApi.Contracts.MoveUpdateSerialNo data)
        {
            var resut = await _pantheonApiSerialNoClient.DeleteIssuedByAcKeyAndSerialNo(CurrentUser.PantheonWebApiToken, data);

            return Json(resut);

        }

        [HttpPost]
        public async Task<JsonResult> DeleteAllIssuedByAcKey(LanreVex.WebApi.Contracts.MoveUpdateSerialNo data)
        {
            // This is the issued counterpart of DeleteAllByAcKey and forwards to the client's
            // DeleteAllIssuedForPosition.
            var resut = await _pantheonApiSerialNoClient.DeleteAllIssuedForPosition(CurrentUser.PantheonWebApiToken, data);

            return Json(resut);

        }

        /// <summary>
        /// This action deletes data, so it is reached only over POST, like the other delete actions.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> DeleteUnusedItemSerials(string acKey, int anNo, string type, string invoiceType)
        {
            // The four values are passed positionally after the token and nothing is checked here,
            // so a null type or invoiceType reaches the client unchanged.
            var resut = await _pantheonApiSerialNoClient.DeleteUnusedItemSerials(CurrentUser.PantheonWebApiToken,acKey, anNo,type, invoiceType);

            return Json(resut);
        }


        [HttpPost]
        public async Task<JsonResult> GetFreeSerialNumbers(string ident, string warehouse, string search, bool? searchSerialNoDueDate)
        {

            // The loose form values are packed into one request object; searchSerialNoDueDate
            // stays nullable, so an omitted value is sent as null rather than false.
            var dataEntity = await _pantheonApiSerialNoClient.GetFreeSerialNumbers(CurrentUser.PantheonWebApiToken, new GetFreeSerialNumbers
            {
                Ident=ident,
                Warehouse=warehouse,
                Search=search,
                SearchSerialNoDueDate = searchSerialNoDueDate
            });
            // Client entities are mapped to grid rows before serializing, and DenyGet repeats the
            // default explicitly.
            return Json(Mapper.Map<List<SerialNumberGridModel>>(dataEntity), JsonRequestBehavior.DenyGet);
        }


        [HttpPost]
        public async Task<JsonResult> StockSerialNoOnDay(string ident, string warehouse, string search)
        {

            // This reuses the free-serial request type but leaves SearchSerialNoDueDate at its
            // default, so no due-date filter value is sent.
            var dataEntity = await _pantheonApiSerialNoClient.StockSerialNoOnDay(CurrentUser.PantheonWebApiToken, new GetFreeSerialNumbers
            {
                Ident = ident,
                Warehouse = warehouse,
                Search = search
 
            });
            return Json(Mapper.Map<List<SerialNumberGridModel>>(dataEntity), JsonRequestBehavior.DenyGet);
        }


        [HttpPost]
        public async Task<JsonResult> MoveTestStock(string ident, string warehouse, string acKey)
        {
            // The result keeps its contract type and is serialized without mapping.
            MoveTestStockResult resut = await _pantheonApiSerialNoClient.MoveTestStock(CurrentUser.PantheonWebApiToken, new MoveTestStockRequest
            {
                Ident = ident,
                Warehouse = warehouse,
                AcKey = acKey
            });

             return Json(resut, JsonRequestBehavior.DenyGet);
        }


        [HttpPost]
        public async Task<JsonResult> SerialNoAutoEdition(LanreVex.WebApi.Contracts.MoveUpdateSerialNo data)
        {
            var resut = await _pantheonApiSerialNoClient.SerialNoAutoEdition(CurrentUser.PantheonWebApiToken, data);

            return Json(resut);

        }


        [HttpPost]
        public async Task<JsonResult> RefreshStockSerialNoOnDay(LanreVex.WebApi.Contracts.StockSerialNoOnDay data)
        {
            var resut = await _pantheonApiSerialNoClient.RefreshStockSerialNoOnDay(CurrentUser.PantheonWebApiToken, data);

            return Json(resut);

        }


        [HttpGet]
        public async Task<JsonResult> GetInventoryStateByAcKeyAndAnNo(string acKey, int anNo)
        {
            // The flow matches GetByAcKeyAndAnNo, but it reads inventory state through a different
            // client method into the same view model.
            var data = _pantheonApiSerialNoClient.GetInventoryStateByAcKeyAndIdent(CurrentUser.PantheonWebApiToken, acKey, anNo);
            var serialNo = Mapper.Map<List<OrderItemSerialNoViewModel>>(await data);
            return Json(serialNo, JsonRequestBehavior.AllowGet); ;

        }

        [HttpGet]
        public async Task<JsonResult> InventorySerialNoSearch(string acKey)
        {
            var resut = await _pantheonApiSerialNoClient.InventorySerialNoSearch(CurrentUser.PantheonWebApiToken, acKey);
            // The search result is returned unmapped, and AllowGet is needed again because this
            // action is GET-only.
            return Json(resut, JsonRequestBehavior.AllowGet); ;

        }


    }
}
