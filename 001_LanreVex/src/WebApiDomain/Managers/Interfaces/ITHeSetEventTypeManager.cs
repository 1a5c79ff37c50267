/*
 * Contract returning a queryable of THeSetEventType rows selected by a type string.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetEventTypeManager
    {
        IQueryable<THeSetEventType> GetEventTypes(string type);
    }
}
