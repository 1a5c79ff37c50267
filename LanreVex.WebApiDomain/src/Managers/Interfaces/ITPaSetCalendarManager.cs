/*
 * Declares reading, saving and deleting work-hour calendar settings as SetWorkHourItem models;
 * saving takes the acting user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITPaSetCalendarManager
{
    string GetNames();
    SetWorkHourItem GetCalendar(int anQid);
    IEnumerable<SetWorkHourItem> GetCalendars();
    void Delete(int anQid);
    TPaSetCalendar Save(SetWorkHourItem model, int userId);
}
