/*
 * Deletes a work-hours definition by anQid, but only after checking its code against employee
 * assignments and calendar settings, saving through the unit of work only when the delete happens.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class SetWorkHoursV2Service : ISetWorkHoursV2Service
{
    private readonly ITHeHourWorkMManager _tHeHourWorkMManager;
    private readonly IUnitOfWork _unitOfWork;

    public SetWorkHoursV2Service(ITHeHourWorkMManager tHeHourWorkMManager, IUnitOfWork unitOfWork)
    {
        _tHeHourWorkMManager = tHeHourWorkMManager;
        _unitOfWork = unitOfWork;
    }

    public SetWorkHoursDeleteResponse Delete(int anQid)
    {
        var setHoursM = _tHeHourWorkMManager.GetByAnQid(anQid);
        if (setHoursM == null) return SetWorkHoursDeleteResponse.NotFound();

        var inUseByEmployees = _tHeHourWorkMManager.IsUsedByEmployees(setHoursM.AcCode);
        // Both usage checks always run, so the InUse response reports each place that still refers
        // to the code, not just the first one found.
        var inUseInSetCalendar = _tHeHourWorkMManager.IsUsedInSetCalendar(setHoursM.AcCode);
        if (inUseByEmployees || inUseInSetCalendar)
        {
            return SetWorkHoursDeleteResponse.InUse(inUseByEmployees, inUseInSetCalendar);
        }

        // The manager's delete is persisted only by the _unitOfWork.Save() that follows.
        _tHeHourWorkMManager.Delete(anQid);
        _unitOfWork.Save();
        return SetWorkHoursDeleteResponse.Success();
    }
}
