/*
 * Serves HTTP endpoints for an employee's booklet documents: listing them, adding one,
 * bulk-updating, deleting, and supplying type/name lookup items. Reads go through the view manager
 * and are projected or mapped to EmployeeVariousBookletData. Writes go through the table manager
 * and are followed by a unit-of-work save. Write actions catch every exception and report failure
 * as NotOk, or as null when adding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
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
            // The second argument is null here, whereas AddBooklet passes a record's AnQid in that
            // position to fetch a single record.
            var variousBooklets = _vHrPrsnAddDocManager.Get(worker, null);

            // ProjectTo maps the query to contract objects, and ToList then executes it.
            return _mapper.ProjectTo<EmployeeVariousBookletData>(variousBooklets).ToList();
        }

        [HttpPost]
        public ActionResult<EmployeeVariousBookletData> AddBooklet([FromBody]EmployeeVariousBookletData model)
        {
            try
            {
                var tHrPrsnAddDoc = _tHrPrsnAddDocManager.Add(_mapper.Map<THrPrsnAddDoc>(model));
                // The save has to happen before the view lookup below, which reads the added row
                // back by its worker and AnQid.
                _unitOfWork.Save();

                // FirstOrDefault yields null when the view has no matching row, and that null is
                // what gets mapped.
                return _mapper.Map<EmployeeVariousBookletData>(_vHrPrsnAddDocManager.Get(tHrPrsnAddDoc.AcWorker, tHrPrsnAddDoc.AnQid).FirstOrDefault());
            }
            catch (Exception)
            {
                return null;
            }
        }

        [HttpPut]
        public ActionResult<StatusResponse> SaveBooklet([FromBody]List<EmployeeVariousBookletData> model)
        {
            try
            {
                if (model != null)
                {
                    // Each incoming item is matched to an existing row by Qid, and its fields are
                    // copied onto that loaded entity rather than mapped into a new one.
                    foreach (var booklet in model)
                    {
                        var tHrPrsnAddDoc = _tHrPrsnAddDocManager.Get(booklet.Qid);

                        tHrPrsnAddDoc.AcActive = BooleanHelper.BooleanToFlag(booklet.Active);
                        // A null or empty category is stored as an empty string; the other text
                        // fields are copied as they arrive, including null values.
                        tHrPrsnAddDoc.AcCategory = !string.IsNullOrEmpty(booklet.Category) ? booklet.Category : string.Empty;
                        tHrPrsnAddDoc.AcCityIssue = booklet.CityIssue;
                        tHrPrsnAddDoc.AcIssuer = booklet.Issuer;
                        tHrPrsnAddDoc.AcNote = booklet.Note;
                        tHrPrsnAddDoc.AcNumber = booklet.Number;
                        tHrPrsnAddDoc.AcSerialNo = booklet.SerialNo;
                        tHrPrsnAddDoc.AcType = booklet.Type;
                        tHrPrsnAddDoc.AdDateIssue = booklet.DateIssue;
                        tHrPrsnAddDoc.AdDateValid = booklet.DateValid;
                        // The change time comes from the server clock and the changing user from
                        // the caller's claims, not from the request body.
                        tHrPrsnAddDoc.AdTimeChg = DateTime.Now;
                        tHrPrsnAddDoc.AnUserChg = UserClaimsHelper.Id(User);
                        _tHrPrsnAddDocManager.Update(tHrPrsnAddDoc);
                    }
                    // The save runs once, after every item in the list has been updated. A null
                    // list skips all of this and still returns Ok.
                    _unitOfWork.Save();
                }
                return StatusResponse.Ok();
            }
            catch (Exception)
            {
                return StatusResponse.NotOk();
            }
        }

        [HttpDelete("{worker}/{qid}")]
        public ActionResult<StatusResponse> DeleteBooklet(string worker, int qid)
        {
            try
            {
                // Ok is returned whenever neither the delete nor the save throws.
                var isDeleted = _tHrPrsnAddDocManager.Delete(worker, qid);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception)
            {
                return StatusResponse.NotOk();
            }
        }

        [HttpGet("booklet-lookupitems")]
        public ActionResult<List<BookletLookupItemsResult>> GetBookletLookupItems([FromQuery] string searchTerm = "")
        {
            // searchTerm defaults to an empty string when it is absent from the query, and each
            // result keeps only the booklet's type and name.
            var result = _vHrSetBookletManager.GetBookletLookupItems(searchTerm)
                .Select(x => new BookletLookupItemsResult
                {
                    Type = x.AcType,
                    Name = x.AcName
                }).ToList();

            return result;
        }
    }
}
