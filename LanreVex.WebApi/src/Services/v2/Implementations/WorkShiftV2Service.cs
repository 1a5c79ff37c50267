/*
 * Exposes create, read, update and delete for work shift settings. It maps SetWorkShift contracts
 * to THrSetWorkShift entities with AutoMapper and delegates to the v2 work shift manager. Add and
 * Update normalize both shift times before the manager call, then map the manager's returned
 * entity back for the caller.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class WorkShiftV2Service : IWorkShiftV2Service
    {
        private readonly ITHrSetWorkShiftV2Manager _workShiftManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public WorkShiftV2Service(ITHrSetWorkShiftV2Manager workShiftManager, IUnitOfWork unitOfWork, IMapper mapper)
        {
            _workShiftManager = workShiftManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IEnumerable<SetWorkShift> GetAll()
        {
            // ProjectTo applies the mapping to the manager query, and ToList executes it.
            return _mapper.ProjectTo<SetWorkShift>(_workShiftManager.GetAll()).ToList();
        }

        public SetWorkShift GetById(int anQid)
        {
            var workShift = _workShiftManager.GetById(anQid);
            
            // The manager's result is mapped as is, so what it returns for an unknown id decides
            // the result.
            return _mapper.Map<SetWorkShift>(workShift);
        }

        public SetWorkShift Add(SetWorkShift workShift)
        {
            var dbModel = _mapper.Map<THrSetWorkShift>(workShift);
            // AnBegin and AnEnd are normalized after mapping, so the values passed on are the
            // NormalizeMinutes output, not the raw input.
            dbModel.AnBegin = TimeFormatHelper.NormalizeMinutes(dbModel.AnBegin);
            dbModel.AnEnd = TimeFormatHelper.NormalizeMinutes(dbModel.AnEnd);
            var dbWorkShift = _workShiftManager.Add(dbModel);
            
            return _mapper.Map<SetWorkShift>(dbWorkShift);
        }

        public SetWorkShift Update(SetWorkShift workShift)
        {
            var dbModel = _mapper.Map<THrSetWorkShift>(workShift);
            dbModel.AnBegin = TimeFormatHelper.NormalizeMinutes(dbModel.AnBegin);
            dbModel.AnEnd = TimeFormatHelper.NormalizeMinutes(dbModel.AnEnd);
            var dbWorkShift = _workShiftManager.Update(dbModel);
            
            return _mapper.Map<SetWorkShift>(dbWorkShift);
        }

        public void Delete(int anQid)
        {
            // Deletion by id is left entirely to the manager, and nothing is returned.
            _workShiftManager.Delete(anQid);
        }
    }
}
