/*
 * Serves a worker's foreign work permit data: current permit details projected from the worker
 * record, the permit history, lookup lists for permit names and issuers, and note edits or removal
 * of single history entries. Reads go through the v2 and view managers. Writes go through the
 * history manager followed by a unit of work Save. The history methods act on an entity passed in
 * by the caller, in the form GetForeignerHistoryItem returns it.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using AutoMapper;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class ForeignersV2Service : IForeignersV2Service
    {
        private readonly ITHrPrsnForeignV2Manager _tHrPrsnForeignV2Manager;
        private readonly IVHrSetWorkPermitTypeV2Manager _vhrSetWorkPermitTypeV2Manager;
        private readonly IVHrSetWorkPermitIssuerV2Manager _vhrSetWorkPermitIssuerV2Manager;
        private readonly IThrPrsnManager _tHrPrsnManager;
        private readonly IVHrSetWorkPermitTypeManager _vhrSetWorkPermitTypeManager;
        private readonly IMapper _mapper;
        private readonly ITHrPrsnForeignManager _tHrPrsnForeignManager;
        private readonly IUnitOfWork _unitOfWork;

        public ForeignersV2Service(IVHrSetWorkPermitTypeV2Manager vhrSetWorkPermitTypeV2Manager,
                                    IVHrSetWorkPermitIssuerV2Manager vhrSetWorkPermitIssuerV2Manager,
                                    IForeignersService foreignersService,
                                    ITHrPrsnForeignV2Manager tHrPrsnForeignV2Manager,
                                    IThrPrsnManager tHrPrsnManager,
                                    IVHrSetWorkPermitTypeManager vhrSetWorkPermitTypeManager,
                                    IMapper mapper,
                                    ITHrPrsnForeignManager tHrPrsnForeignManager,
                                    IUnitOfWork unitOfWork)
        {
            _vhrSetWorkPermitTypeV2Manager = vhrSetWorkPermitTypeV2Manager;
            _vhrSetWorkPermitIssuerV2Manager = vhrSetWorkPermitIssuerV2Manager;
            _tHrPrsnForeignV2Manager = tHrPrsnForeignV2Manager;
            _tHrPrsnManager = tHrPrsnManager;
            _vhrSetWorkPermitTypeManager = vhrSetWorkPermitTypeManager;
            _mapper = mapper;
            _tHrPrsnForeignManager = tHrPrsnForeignManager;
            _unitOfWork = unitOfWork;
        }

        public ForeignerData GetByWorker(string worker)
        {
            // Projects the worker record to Foreigner and takes the first row, which is null when
            // the worker is not found.
            var foreignerDataModel = _mapper.ProjectTo<Foreigner>(_tHrPrsnManager.GetById(worker))?.FirstOrDefault();
            if (foreignerDataModel is not null)
                foreignerDataModel.WorkPermitShortName = _vhrSetWorkPermitTypeManager.GetByTypeAndName(foreignerDataModel.WorkPermitType, foreignerDataModel.WorkPermitName)?.AcShortName;

            // The history is returned even when no current record was found.
            var vhrPrsnForeigns = _tHrPrsnForeignV2Manager.GetByWorker(worker);
            return new ForeignerData()
            {
                CurrentForeigner = foreignerDataModel,
                Foreigners = vhrPrsnForeigns
            };
        }
        
        /// <summary>
        /// Both Key and Value hold the permit name, so the chosen item's key is the name itself.
        /// </summary>
        public IEnumerable<Select2Response> GetWorkPermitNameLookupItems(string type, string searchTerm)
        {
            var items = _vhrSetWorkPermitTypeV2Manager.GetWorkPermitNames(type, searchTerm)
                .Select(x => new Select2Response() 
                { 
                    Key = x.AcName, 
                    Value = x.AcName 
                })
                .ToList();

            return items;
        }

        public IEnumerable<Select2Response> GetWorkPermitIssuerLookupItems(string searchTerm)
        {
            // Key holds the issuer code and Value its display name.
            var items = _vhrSetWorkPermitIssuerV2Manager.GetWorkPermitIssuers(searchTerm)
                .Select(x => new Select2Response() 
                { 
                    Key = x.AcIssuer, 
                    Value = x.AcName 
                })
                .ToList();

            return items;
        }

        public THrPrsnForeign GetForeignerHistoryItem(int qId)
        {
            var item = _tHrPrsnForeignManager.GetById(qId);
            return item;
        }

        /// <summary>
        /// Returns null when the note is missing or its QId is not positive, or when no entity is
        /// given. Only AcNote is changed, and the returned QId comes from the updated entity, not
        /// from the note.
        /// </summary>
        public ForeignerNote SaveForeignerHistoryNote(THrPrsnForeign foreigner, ForeignerNote note)
        {
            if (note == null || note.QId <= 0)
                return null;
            
            if (foreigner != null)
            {
                foreigner.AcNote = note.Note;
                var item = _tHrPrsnForeignManager.Update(foreigner);
                _unitOfWork.Save();

                return new ForeignerNote() 
                { 
                    QId = item.AnQid, 
                    Note = item.AcNote 
                };
            }

            return null;
        }

        /// <summary>
        /// Removes and saves at once; returns false only when no entity is given.
        /// </summary>
        public bool DeleteForeignerHistoryItem(THrPrsnForeign foreigner)
        {
            if (foreigner is not null)
            {
                _tHrPrsnForeignManager.Remove(foreigner);
                _unitOfWork.Save();
                return true;
            }

            return false;
        }
    }
}
