/*
 * Declares adding one TPAsysLogEvent entry and returning the added entity.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPAsysLogEventManager
    {
        TPAsysLogEvent Add(TPAsysLogEvent tPAsysLogEvent);
    }
}
