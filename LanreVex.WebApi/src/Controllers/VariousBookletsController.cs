/*
 * Handles employee booklet records under api/variousbooklets: list by worker, add, bulk update,
 * delete, and a type lookup. Reads go through the view manager, and writes go through the table
 * manager followed by _unitOfWork.Save() to commit. The write actions catch every exception and
 * report failure through their return value (null or StatusResponse.NotOk()) rather than through
 * an HTTP error status. Without [ApiController], parameters bind from route or query with no
 * automatic 400 on invalid input.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [Route("api/variousbooklets")]
    public class VariousBookletsController : ControllerBase
    {
        private readonly IVHrPrsnAddDocManager _vHrPrsnAddDocManager;
        private readonly ITHrPrsnAddDocManager _tHrPrsnAddDocManager;
        private readonly IVHrSetBookletManager _vHrSetBookletManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public VariousBookletsController(IVHrPrsnAddDocManager vHrPrsnAddDocManager,
            ITHrPrsnAddDocManager tHrPrsnAddDocManager,
            IVHrSetBookletManager vHrSetBookletManager,
            IMapper mapper,
            IUnitOfWork unitOfWork)
        {
            _vHrPrsnAddDocManager = vHrPrsnAddDocManager;
            _tHrPrsnAddDocManager = tHrPrsnAddDocManager;
            _vHrSetBookletManager = vHrSetBookletManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        [HttpGet]
        public List<EmployeeVariousBookletData> GetEmployeeVariousBookletData(string worker)
        {
            var data = _vHrPrsnAddDocManager.Get(worker);
            // ProjectTo builds the mapping into the query returned by the manager, and ToList runs
            // it.
            return _mapper.ProjectTo<EmployeeVariousBookletData>(data).ToList();
        }

        [HttpPost]
        public ActionResult<EmployeeVariousBookletData> AddBooklet([FromBody] EmployeeVariousBookletData model)
        {
            try
            {
                // The contract is mapped to the table entity, added, and committed before the
                // reread. The reread by the entity's AcWorker and AnQid comes after Save so it
                // finds the stored row in the view.
                var entity = _tHrPrsnAddDocManager.Add(_mapper.Map<THrPrsnAddDoc>(model));
                _unitOfWork.Save();
                return _mapper.Map<EmployeeVariousBookletData>(_vHrPrsnAddDocManager.Get(entity.AcWorker, entity.AnQid));
            }
            catch (Exception e)
            {

            }
            // Any exception in the add path ends here, so the caller gets an empty response
            // instead of an error status.
            return null;
        }

        [HttpPut]
        public ActionResult<StatusResponse> SaveBooklet([FromBody] List<EmployeeVariousBookletData> model)
        {
            try
            {
                // A null list skips all work and still returns Ok.
                if (model != null)
                {
                    foreach (var item in model)
                    {
                        // Each item is loaded by Qid, overwritten field by field and passed to
                        // Update. One Save after the loop commits them, so an exception on any
                        // item means nothing from this call is saved.
                        var entity = _tHrPrsnAddDocManager.Get(item.Qid);
                        entity.AcActive = BooleanHelper.BooleanToFlag(item.Active);
                        // Category is the only field that turns null into an empty string; the
                        // other fields are copied as they are.
                        entity.AcCategory = item.Category ?? string.Empty;
                        entity.AcCityIssue = item.CityIssue;
                        entity.AcIssuer = item.Issuer;
                        entity.AcNote = item.Note;
                        entity.AcNumber = item.Number;
                        entity.AcSerialNo = item.SerialNo;
                        entity.AcType = item.Type;
                        entity.AdDateIssue = item.DateIssue;
                        entity.AdDateValid = item.DateValid;
                        // The change stamp uses the server's local time and the caller's
                        // claim-based user id.
                        entity.AdTimeChg = DateTime.Now;
                        entity.AnUserChg = UserClaimsHelper.Id(User);
                        _tHrPrsnAddDocManager.Update(entity);
                    }
                    _unitOfWork.Save();
                }
                return StatusResponse.Ok();
            }
            catch (Exception e)
            {

            }
            return StatusResponse.NotOk();
        }

        [HttpDelete("{worker}/{qid}")]
        public ActionResult<StatusResponse> DeleteBooklet(string worker, int qid)
        {
            try
            {
                // Save commits the delete. Ok is returned whenever no exception occurs.
                bool isDeleted = _tHrPrsnAddDocManager.Delete(worker, qid);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception e)
            {

            }
            return StatusResponse.NotOk();
        }

        [HttpGet("booklet-lookupitems")]
        public ActionResult<List<BookletLookupItemsResult>> GetBookletLookupItems(string searchTerm = "")
        {
            // searchTerm defaults to an empty string when the query omits it. Each lookup row is
            // reduced to its type and name.
            return _vHrSetBookletManager.GetBookletLookupItems(searchTerm).Select(x => new BookletLookupItemsResult
            {
                Type = x.AcType,
                Name = x.AcName
            }).ToList();
        }
    }
}
