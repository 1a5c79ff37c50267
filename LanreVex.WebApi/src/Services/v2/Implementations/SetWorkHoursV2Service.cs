/*
 * Deletes a work-hours record by its id, but only when its code is used neither by employees nor
 * in the calendar setup, and commits through the unit of work. Missing records and records in use
 * return distinct results without writing anything.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class SetWorkHoursV2Service : ISetWorkHoursV2Service
{
    private readonly ITHeHourWorkMManager _tHeHourWorkMManager;
    private readonly IUnitOfWork _unitOfWork;

    public SetWorkHoursV2Service(
        ITHeHourWorkMManager tHeHourWorkMManager,
        IUnitOfWork unitOfWork)
    {
        _tHeHourWorkMManager = tHeHourWorkMManager;
        _unitOfWork = unitOfWork;
    }

    public SetWorkHoursDeleteResponse Delete(int anQid)
    {
        var entity = _tHeHourWorkMManager.GetByAnQid(anQid);
        if (entity == null)
        {
            return SetWorkHoursDeleteResponse.NotFound();
        }

        // Both usage checks run before deciding, so an InUse result reports every place that
        // blocks deletion, not only the first.
        var usedByEmployees = _tHeHourWorkMManager.IsUsedByEmployees(entity.AcCode);
        var usedInSetCalendar = _tHeHourWorkMManager.IsUsedInSetCalendar(entity.AcCode);
        if (usedByEmployees || usedInSetCalendar)
        {
            return SetWorkHoursDeleteResponse.InUse(usedByEmployees, usedInSetCalendar);
        }

        _tHeHourWorkMManager.Delete(anQid);
        // Save runs only after the delete, and only when the usage checks passed.
        _unitOfWork.Save();

        return SetWorkHoursDeleteResponse.Success();
    }
}
