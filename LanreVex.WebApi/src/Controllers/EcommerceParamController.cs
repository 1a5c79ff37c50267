/*
 * Manages e-commerce parameter records per subject through ITMnSetECommerceParameterManager. It
 * also serves lookup lists of posldog entries, mailboxes and stored procedures. Delete and Save
 * call the manager and then IUnitOfWork.Save, turning any exception into StatusResponse.NotOk.
 * Before creating a record, Save first rejects any subject, document type and type combination
 * that already exists.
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
    [Route("api/v1/ecommerce-params")]
    public class ECommerceParamController(
        IUnitOfWork unitOfWork,
        ITMnSetECommerceParameterManager tmnEcommerceParam
    ) : ControllerBase
    {
        private readonly ITMnSetECommerceParameterManager _tmnEcommerceParam = tmnEcommerceParam;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;

        [HttpGet]
        public ActionResult<IEnumerable<ECommerceParam>> GetList(string subjectId)
        {
            return _tmnEcommerceParam.Get(subjectId).ToList();
        }

        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {
                _tmnEcommerceParam.Delete(anQid);
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch { }

            return StatusResponse.NotOk();
        }

        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody] ECommerceParam model)
        {
            // An AnQid of 0 marks a new record, and only new records go through the duplicate
            // check. Updates with a nonzero AnQid skip it.
            if (model.AnQid == 0)
            {
                var existingRecord = _tmnEcommerceParam.Get(model.SubjectId, model.DocType, model.Type);
                if (existingRecord != null)
                {
                    // The rejection carries the existing record's DocType, and neither the manager
                    // nor the unit of work is called.
                    return StatusResponse.NotOk(existingRecord.DocType);
                }
            }

            try
            {
                // Save is reached only when the duplicate check passed or did not apply. Any
                // exception here or in the commit falls through to NotOk.
                _tmnEcommerceParam.Save(model, User.Id());
                _unitOfWork.Save();

                return StatusResponse.Ok();
            }
            catch (Exception) { }

            return StatusResponse.NotOk();
        }

        [HttpGet("posldog")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPoslDog()
        {
            return _tmnEcommerceParam.GetPoslDog().ToList();
        }

        [HttpGet("mailbox")]
        public IEnumerable<MnMailBoxLookupItems> GetMnMailBox(string searchTerm = "")
        {
            // Each mailbox entity is reduced to a lookup item holding its AnQid, AcName and
            // AcSubject. The search term, empty by default, is forwarded unchanged.
            var mnMailBox = _tmnEcommerceParam
                .GetMnMailBox(searchTerm)
                .Select(x => new MnMailBoxLookupItems
                {
                    Qid = x.AnQid,
                    Name = x.AcName,
                    Subject = x.AcSubject
                })
                .ToList();
            return mnMailBox;
        }

        [HttpGet("pastoredproc")]
        public ActionResult<IEnumerable<LookupItemResponse>> GetPAStoredProc()
        {
            // ToList materializes the manager's result before it is returned.
            return _tmnEcommerceParam.GetPAStoredProc().ToList();
        }
    }
}
