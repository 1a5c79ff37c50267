/*
 * Declares adding, updating, deleting and reading the participant ids linked to one calendar entry
 * by its QId.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITPaLinkCalendarUserManager
{
    void AddLinks(int calendarQId, IEnumerable<int> participants);
    void UpdateLinks(int calendarQId, IEnumerable<int> participants);
    void DeleteLinks(int calendarQId);
    IEnumerable<int> GetParticipantIds(int calendarQId);
}
