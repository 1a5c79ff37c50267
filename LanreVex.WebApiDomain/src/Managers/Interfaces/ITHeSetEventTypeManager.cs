/*
 * Contract for querying THeSetEventType records of a given type.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetEventTypeManager
{
    IQueryable<THeSetEventType> GetEventTypes(string type);
}
