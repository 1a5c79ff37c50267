/*
 * Exposes JSON endpoints that forward move-item requests from the back-office grids to the
 * injected Pantheon move-item client, and every call carries the current user's
 * PantheonWebApiToken. The list actions take a document key and use AutoMapper to turn the
 * returned rows into MoveItemGridData arrays, so all grids share one row shape. The add, remove
 * and update actions pass request data through and return the client's response. A successful add
 * is the exception: it is followed by a second lookup that returns the created row instead.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action below inherits this RedirectAuthorize filter with its Roles and Granules
    /// values, and none of them overrides it.
    /// </summary>
    [RedirectAuthorize(Roles = "PROMETIZDPOS,PROMETIZD,PROMET", Granules = "GR_IN")]
    public class MoveItemController : Controller
    {
        private readonly IPantheonApiTheMoveItemClient _pantheonApiTheMoveItemClient;

        public MoveItemController(IPantheonApiTheMoveItemClient pantheonApiTheMoveItemClient)
        {
            _pantheonApiTheMoveItemClient = pantheonApiTheMoveItemClient;
        }

        [HttpPost]
        public async Task<JsonResult> MoveItemsList(string id, string subject, string subjectType, string saleType)
        {
            // The id argument becomes the AcKey of the lookup, and subject, subjectType and
            // saleType are passed unchanged. The returned rows are mapped to MoveItemGridData.
            var result = Mapper.Map<MoveItemGridData[]>(await _pantheonApiTheMoveItemClient.GetByAcKeyAsync(CurrentUser.PantheonWebApiToken,
                new GetIdentItemsByAcKey()
                {
                    AcKey = id,
                    Subject = subject,
                    SubjectType = subjectType,
                    SaleType = saleType
                }));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> PriceChangeItemsList(string id)
        {
            // The price-change, inventory and transfer lists use the same pattern with only the
            // key, and differ just in which client method they call.
            var result = Mapper.Map<MoveItemGridData[]>(await _pantheonApiTheMoveItemClient.GetPriceChangeItemsByAcKeyAsync(CurrentUser.PantheonWebApiToken, id));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> InventoryItemsList(string id)
        {
            var result = Mapper.Map<MoveItemGridData[]>(await _pantheonApiTheMoveItemClient.GetInventoryItemsByAcKeyAsync(CurrentUser.PantheonWebApiToken, id));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> TransferItemsList(string id)
        {
            var result = Mapper.Map<MoveItemGridData[]>(await _pantheonApiTheMoveItemClient.GetTransferItemsByAcKey(CurrentUser.PantheonWebApiToken, id));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> AddInvoiceItem(string acKey, string ident, int quantity)
        {
            // If either key is null or empty, the method returns a localized error before any API
            // call. Quantity is not checked and is forwarded as given, including zero or negative
            // values.
            if (string.IsNullOrEmpty(acKey) || string.IsNullOrEmpty(ident))
            {
                return Json(new InvoiceItemCreateDataResponse
                {
                    Error = Loc.AddingNewInvoiceItemUnsuccessful
                }, JsonRequestBehavior.AllowGet);
            }

            var addItemData = new InvoiceItemCreateData()
            {
                AcKey = acKey,
                Ident = ident,
                Quantity = quantity
            };

            var result = await _pantheonApiTheMoveItemClient.AddInvoiceItemAsync(CurrentUser.PantheonWebApiToken, addItemData);
            // Only a Status of exactly "T" triggers the follow-up read. The created row is located
            // by the AcKey and AnNo returned from the add, not by the request's acKey.
            if (result.Status == "T")
            {
                var item =
                    await _pantheonApiTheMoveItemClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, result.AcKey, result.AnNo);
                if (item != null)
                {
                    var itemVm = Mapper.Map<MoveItemGridData>(item);
                    return Json(itemVm, JsonRequestBehavior.AllowGet);
                }
            }
            // This line runs when the status is not "T" or the follow-up read returned null.
            // Callers must therefore handle two response shapes: a MoveItemGridData row or the raw
            // add result.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> RemoveInvoiceItem(InvoiceItemRemoveData model)
        {
            var result = await _pantheonApiTheMoveItemClient.RemoveInvoiceItemAsync(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> UpdateInvoiceItem(MoveItemGridData data)
        {
            // The edited grid row is mapped back to InvoiceItemUpdateData. UpdateInventoryItem
            // below uses the same mapping but a different client call.
            var model = Mapper.Map<InvoiceItemUpdateData>(data);
            var result = await _pantheonApiTheMoveItemClient.UpdateInvoiceItemAsync(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> UpdateInventoryItem(MoveItemGridData data)
        {
            var model = Mapper.Map<InvoiceItemUpdateData>(data);
            var result = await _pantheonApiTheMoveItemClient.UpdateInventoryItemAsync(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetAllowedInventoryShortageValues(InventoryGetAllowedShortageRequest data)
        {
            var result = await _pantheonApiTheMoveItemClient.GetAllowedInventoryShortageValuesAsync(CurrentUser.PantheonWebApiToken, data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> PartialCancelMoveItemsList(string id)
        {
            // Rows come from the client's cancel-invoice idents for the key and are mapped to the
            // same grid shape as the other lists.
            var result = Mapper.Map<MoveItemGridData[]>(await _pantheonApiTheMoveItemClient.GetCancelInvoiceIdentsAsync(CurrentUser.PantheonWebApiToken, id));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> MoveItemChgWayOfSale(string acKey, string type, string wayOfSale, string author)
        {
            var request = new MoveItemChgWayOfSaleRequest
            {
                AcKey = acKey,
                Type = type,
                WayOfSale = wayOfSale,
                Author = author
            };

            var result = await _pantheonApiTheMoveItemClient.MoveItemChgWayOfSale(CurrentUser.PantheonWebApiToken, request);
            // DenyGet makes this JSON result refuse GET requests, whereas the other actions pass
            // AllowGet.
            return Json(result, JsonRequestBehavior.DenyGet);
        }
    }
}
