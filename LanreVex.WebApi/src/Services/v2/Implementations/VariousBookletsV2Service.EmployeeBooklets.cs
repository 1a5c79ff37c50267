/*
 * Manages an employee's various booklet records. Reads come from a view manager and are projected
 * to EmployeeVariousBooklet, while writes go through a table manager and are committed by the unit
 * of work. After an add or update, the row is read back from the view by worker and qid so the
 * caller gets the view's shape. SaveBooklets synchronizes a whole list in one commit: it deletes
 * stored rows whose qid is absent, updates rows that carry a qid and inserts rows whose qid is 0.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class VariousBookletsV2Service : IVariousBookletsV2Service
    {
        private readonly IVHrPrsnAddDocV2Manager _vHrPrsnAddDocV2Manager;
        private readonly ITHrPrsnAddDocManager _tHrPrsnAddDocManager;
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public VariousBookletsV2Service(IVHrPrsnAddDocV2Manager vHrPrsnAddDocV2Manager, ITHrPrsnAddDocManager tHrPrsnAddDocManager, IMapper mapper, IUnitOfWork unitOfWork)
        {
            _vHrPrsnAddDocV2Manager = vHrPrsnAddDocV2Manager;
            _tHrPrsnAddDocManager = tHrPrsnAddDocManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// ProjectTo turns the mapping into part of the view query, so only the projected columns
        /// are read. A worker with no booklets yields an empty list.
        /// </summary>
        public List<EmployeeVariousBooklet> GetEmployeeVariousBookletData(string worker)
        {
            var bookletData = _mapper.ProjectTo<EmployeeVariousBooklet>(_vHrPrsnAddDocV2Manager.Get(worker)).ToList();

            return bookletData;
        }

        /// <summary>
        /// Save must run before the read-back, because the view lookup by AcWorker and AnQid
        /// depends on the row having been written.
        /// </summary>
        public EmployeeVariousBooklet AddBooklet(EmployeeVariousBooklet booklet, int userId)
        {
            var thrPrsnAddDoc = _mapper.Map<THrPrsnAddDoc>(booklet);
            var addedBooklet = _tHrPrsnAddDocManager.Add(thrPrsnAddDoc);
            _unitOfWork.Save();

            // FirstOrDefault returns null if the view yields no row for that worker and qid.
            var addedBookletDto = _mapper.ProjectTo<EmployeeVariousBooklet>(_vHrPrsnAddDocV2Manager.Get(addedBooklet.AcWorker, addedBooklet.AnQid)).FirstOrDefault();

            return addedBookletDto;
        }

        public EmployeeVariousBooklet UpdateBooklet(EmployeeVariousBooklet booklet, int userId)
        {
            // The lookup uses Qid alone. When nothing is found, the method returns null and
            // nothing is saved.
            var thrPrsnAddDoc = _tHrPrsnAddDocManager.Get(booklet.Qid);

            if(thrPrsnAddDoc != null)
            {
                // The incoming values are copied onto the fetched entity in place, so its key and
                // any unmapped columns keep their stored values.
                _mapper.Map(booklet, thrPrsnAddDoc);
                _tHrPrsnAddDocManager.Update(thrPrsnAddDoc);
                _unitOfWork.Save();
            }
            else
            {
                return null;
            }

            var updatedBooklet = _mapper.ProjectTo<EmployeeVariousBooklet>(_vHrPrsnAddDocV2Manager.Get(thrPrsnAddDoc.AcWorker, thrPrsnAddDoc.AnQid)).FirstOrDefault();

            return updatedBooklet;
        }

        /// <summary>
        /// A null or empty list changes nothing, yet still returns Ok.
        /// </summary>
        public StatusResponse SaveBooklets(List<EmployeeVariousBooklet> model, int userId)
        {
            if(model != null && model.Any())
            {
                // Stored booklets are compared against the first item's worker only.
                string worker = model.First().Worker;

                // Example: incoming qids 5, 0 and 7 with stored qids 5, 6 and 7. The list becomes
                // [5, 7], so 6 is deleted, 5 and 7 are updated, and the 0 item is inserted.
                List<int> qids = model.Where(s => s.Qid != 0).Select(a => a.Qid).ToList();
                var booklets = _vHrPrsnAddDocV2Manager.Get(worker).ToList();

                var deletedBooklets = booklets.Where(x => !qids.Contains(x.AnQid)).Select(x => x.AnQid).ToList();

                foreach (int qid in deletedBooklets)
                {
                     _tHrPrsnAddDocManager.Delete(worker, qid);
                }

                foreach (EmployeeVariousBooklet travelOrder in model)
                {
                    // An item with a qid whose record no longer exists is skipped without error.
                    if (travelOrder.Qid != 0)
                    {
                        var thrPrsnAddDoc = _tHrPrsnAddDocManager.Get(travelOrder.Qid);

                        if(thrPrsnAddDoc != null)
                        {
                            _mapper.Map(travelOrder, thrPrsnAddDoc);
                            _tHrPrsnAddDocManager.Update(thrPrsnAddDoc);
                        }
                    }
                    else
                    {
                        // Only new rows get the inserting user and a local-time insert stamp;
                        // updated rows keep theirs.
                        var thrPrsnAddDoc = _mapper.Map<THrPrsnAddDoc>(travelOrder);
                        thrPrsnAddDoc.AnUserIns = userId;
                        thrPrsnAddDoc.AdTimeIns = DateTime.Now;
                        _tHrPrsnAddDocManager.Add(thrPrsnAddDoc);
                    }
                }

                // One Save commits the deletes, updates and inserts together.
                _unitOfWork.Save();
            }

            return StatusResponse.Ok();
        }

        public void DeleteBooklet(string worker, int qid)
        {
            _tHrPrsnAddDocManager.Delete(worker, qid);
            _unitOfWork.Save();
        }
    }
}
