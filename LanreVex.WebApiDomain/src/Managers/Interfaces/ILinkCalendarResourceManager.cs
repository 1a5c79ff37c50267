/*
 * Declares finding, creating and removing TPaLinkCalendarResource links. The lookup by calendar
 * QId may return null.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ILinkCalendarResourceManager
    {
        TPaLinkCalendarResource? GetByCalendarQId(int calendarQId);
        TPaLinkCalendarResource Create(TPaLinkCalendarResource entitys);
        void Remove(TPaLinkCalendarResource entity);
    }
}
