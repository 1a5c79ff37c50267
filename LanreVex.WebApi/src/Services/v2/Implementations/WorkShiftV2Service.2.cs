/*
 * Converts work shift contracts to domain entities and back with AutoMapper, and hands the storage
 * work to the work shift manager. Reads map or project the manager's results into contracts. Add
 * and Update normalize the begin and end values before the manager receives the entity.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using System.Collections.Generic;
using System.Linq;
using DomainModels = LanreVex.WebApiDomain.Models;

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
			// ProjectTo builds the contract projection over the manager's query, and ToList runs
			// that query here so the caller receives a materialized list.
			return _mapper.ProjectTo<SetWorkShift>(_workShiftManager.GetAll()).ToList();
		}

		public SetWorkShift GetById(int anQid)
		{
			var source = _workShiftManager.GetById(anQid);
			return _mapper.Map<SetWorkShift>(source);
		}

		public SetWorkShift Add(SetWorkShift workShift)
		{
			var entity = _mapper.Map<DomainModels.THrSetWorkShift>(workShift);
			// Both bounds are normalized after mapping, so the manager sees the adjusted values
			// rather than the raw client input.
			entity.AnBegin = TimeFormatHelper.NormalizeMinutes(entity.AnBegin);
			entity.AnEnd = TimeFormatHelper.NormalizeMinutes(entity.AnEnd);
			var persisted = _workShiftManager.Add(entity);
			// The response is mapped from the entity the manager returns, not from the input, so
			// values set while persisting appear in the result.
			return _mapper.Map<SetWorkShift>(persisted);
		}

		public SetWorkShift Update(SetWorkShift workShift)
		{
			var entity = _mapper.Map<DomainModels.THrSetWorkShift>(workShift);
			entity.AnBegin = TimeFormatHelper.NormalizeMinutes(entity.AnBegin);
			entity.AnEnd = TimeFormatHelper.NormalizeMinutes(entity.AnEnd);
			// Update applies the same normalization as Add, so both paths hand the manager begin
			// and end values in the same form.
			var persisted = _workShiftManager.Update(entity);
			return _mapper.Map<SetWorkShift>(persisted);
		}

		public void Delete(int anQid)
		{
			_workShiftManager.Delete(anQid);
		}
	}
}
