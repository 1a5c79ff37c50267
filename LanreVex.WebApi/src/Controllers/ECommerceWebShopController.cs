/*
 * Lists, deletes and saves web shop entries for a subject through ITHeWebShopManager, using the
 * ECommerceWebShop contract directly without a mapper. Each write is followed by IUnitOfWork.Save.
 * Any exception from either call is caught, so the client receives StatusResponse.NotOk instead of
 * an error status.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/v1/ecommerce-webshop")]
    public class ECommerceWebShopController(IUnitOfWork unitOfWork, ITHeWebShopManager tHeWebShopManager) : ControllerBase
    {
        private readonly ITHeWebShopManager _tHeWebShopManager = tHeWebShopManager;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;

        [HttpGet]
        public ActionResult<IEnumerable<ECommerceWebShop>> GetList(string subjectId)
        {
            // ToList materializes the manager's sequence before the response is serialized.
            return _tHeWebShopManager.Get(subjectId).ToList();
        }

        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {
                // Save runs only if Delete did not throw, so a failed delete commits nothing.
                _tHeWebShopManager.Delete(anQid);
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch { }

            return StatusResponse.NotOk();
        }

        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody] ECommerceWebShop model)
        {
            try
            {
                // User.Id() passes the current user's identifier to the manager along with the
                // posted model.
                _tHeWebShopManager.Save(model, User.Id());
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch (Exception) { }

            return StatusResponse.NotOk();
        }
    }
}
